/*
 * Compares the module settings recorded in a search project file with what the modules on the
 * serial ports answer now, and shows the result as a port tree beside two coloured text panes.
 * When a map file is given, the Load handler starts a one-second timer whose first tick runs
 * LoadSearchMap. That method reads the records after "[END]", decrypting them with the shared
 * password when it is not empty. For each record it reuses or opens a port from ClientPool, probes
 * the module name, stores a result code on the record and adds a tree node through AddCOMNode and
 * ShowSearchIO. LoadSearchConfig fills a record's title, command, record and description lists
 * from a .dat and a .cfg file in a "config" folder beside the map file, and UpdateSummarize draws
 * those lists, marking differing lines with ">>" and colour. The fields currentPort, rootNode and
 * password are shared by these steps, so currentPort and rootNode must be set before ShowSearchIO
 * or a node click reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using LANNOTRA;

namespace DCON_Utility_PC
{
    /// <summary>
    /// 比較NA-5000/I-8000模組離線模式及在線模式的設定
    /// </summary>
    public class frmCmpSearchMap : Form
    {
        /// <summary>
        /// Top-level nodes are ports whose text starts with "COM&lt;n&gt;", optionally followed by
        /// ":" and a state; several methods read the number back with Split(':') and Substring(3),
        /// so that prefix must be kept. Module entries hang below them.
        /// </summary>
        private TreeView treeV;
        private ProgressBar pBar;
        /// <summary>
        /// Enabled by frmCmpSearchMap_Load only when a map file was passed; its first tick switches
        /// it off and runs the long load, so the form is already on screen when loading starts.
        /// </summary>
        private Timer timer1;
        private StatusBar statusBar;
        private StatusBarPanel statusBarPanel1;
        private StatusBarPanel statusBarPanel2;
        private StatusBarPanel statusBarPanel3;
        private StatusBarPanel statusBarPanel4;
        private Label label1;
        private Label lbFile;
        private Label label3;
        /// <summary>
        /// Right pane, filled by UpdateSummarize from the description list read from the .cfg file.
        /// </summary>
        private RichTextBox rhFile;
        /// <summary>
        /// Middle pane, filled by UpdateSummarize only for a record that is online; it shows the
        /// cmdDescList side of the comparison.
        /// </summary>
        private RichTextBox rhIO;
        /// <summary>
        /// For Windows Form Designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Counts timer ticks; timer1_Tick acts once this reaches 1, which is on the first tick.
        /// </summary>
        private int ticks = 0;
        /// <summary>
        /// Holds the UI text pairs used by GetUIText and LoadUIText, not a module record;
        /// UpdateSummarize takes a parameter of the same name that hides this field.
        /// </summary>
        private CIO gIO = new CIO();
        /// <summary>
        /// Set by ShowSearchIO to the port number whenever an entry on a backplane port is drawn.
        /// </summary>
        private short backplanePort = 0;
        /// <summary>
        /// currentPort is the port LoadSearchMap is working on, or the one picked by a tree click;
        /// ShowSearchIO and ResetSearchNode read it without a null check, so it must be set before
        /// they run.
        /// </summary>
        private ClientPort currentPort, previousPort;
        /// <summary>
        /// Path of the search project file; when empty the timer is never started and nothing is
        /// loaded.
        /// </summary>
        private string mapFile = string.Empty;
        /// <summary>
        /// The port node that ShowSearchIO attaches module entries to; AddCOMNode replaces it when
        /// it creates a new port node, and ShowSearchIO replaces it with the matching port node.
        /// </summary>
        private TreeNode rootNode = new TreeNode();
        /// <summary>
        /// Static, so every instance shares it and each new form replaces it; empty means lines are
        /// read as plain text, otherwise each line goes through winPlatform.Decrypt.
        /// </summary>
        private static string password = string.Empty;

        /// <summary>
        /// frmCmpSearchMap constructions
        /// </summary>
        /// <param name="file"></param>
        public frmCmpSearchMap(string file, string pwd)
        {
            // Both values are stored before InitializeComponent, so they are in place when the
            // Load handler runs later.
            mapFile = file;
            password = pwd;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container owns timer1, so disposing it also stops and frees the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCmpSearchMap));
            this.treeV = new System.Windows.Forms.TreeView();
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel4 = new System.Windows.Forms.StatusBarPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbFile = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rhFile = new System.Windows.Forms.RichTextBox();
            this.rhIO = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).BeginInit();
            this.SuspendLayout();
            // 
            // treeV
            // 
            this.treeV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeV.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeV.Location = new System.Drawing.Point(1, 50);
            this.treeV.Name = "treeV";
            this.treeV.Size = new System.Drawing.Size(298, 662);
            this.treeV.TabIndex = 1;
            this.treeV.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeV_AfterSelect);
            this.treeV.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeV_NodeMouseClick_1);
            // 
            // pBar
            // 
            this.pBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pBar.Location = new System.Drawing.Point(0, 718);
            this.pBar.Maximum = 255;
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(1471, 12);
            this.pBar.TabIndex = 74;
            this.pBar.Value = 50;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusBar
            // 
            this.statusBar.Font = new System.Drawing.Font("Tahoma", 12F);
            this.statusBar.Location = new System.Drawing.Point(0, 727);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2,
            this.statusBarPanel3,
            this.statusBarPanel4});
            this.statusBar.Size = new System.Drawing.Size(1504, 27);
            this.statusBar.TabIndex = 76;
            this.statusBar.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.statusBar_PanelClick);
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Name = "statusBarPanel1";
            this.statusBarPanel1.Text = "statusBarPanel1";
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Name = "statusBarPanel2";
            this.statusBarPanel2.Text = "statusBarPanel2";
            // 
            // statusBarPanel3
            // 
            this.statusBarPanel3.Name = "statusBarPanel3";
            this.statusBarPanel3.Text = "statusBarPanel3";
            // 
            // statusBarPanel4
            // 
            this.statusBarPanel4.Name = "statusBarPanel4";
            this.statusBarPanel4.Text = "statusBarPanel4";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 20);
            this.label1.TabIndex = 77;
            this.label1.Text = "COM port I/O list";
            // 
            // lbFile
            // 
            this.lbFile.AutoSize = true;
            this.lbFile.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFile.Location = new System.Drawing.Point(934, 15);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new System.Drawing.Size(199, 20);
            this.lbFile.TabIndex = 78;
            this.lbFile.Text = "Configurations loaded from file";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(300, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(226, 20);
            this.label3.TabIndex = 79;
            this.label3.Text = "Configurations loaded from module";
            // 
            // rhFile
            // 
            this.rhFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rhFile.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rhFile.Location = new System.Drawing.Point(931, 50);
            this.rhFile.Name = "rhFile";
            this.rhFile.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
            this.rhFile.Size = new System.Drawing.Size(600, 662);
            this.rhFile.TabIndex = 80;
            this.rhFile.Text = "";
            // 
            // rhIO
            // 
            this.rhIO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rhIO.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rhIO.Location = new System.Drawing.Point(300, 50);
            this.rhIO.Name = "rhIO";
            this.rhIO.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Horizontal;
            this.rhIO.Size = new System.Drawing.Size(620, 662);
            this.rhIO.TabIndex = 81;
            this.rhIO.Text = "";
            // 
            // frmCmpSearchMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1504, 754);
            this.Controls.Add(this.rhIO);
            this.Controls.Add(this.rhFile);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.pBar);
            this.Controls.Add(this.treeV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCmpSearchMap";
            this.Text = "frmCmpSearchMap";
            this.Load += new System.EventHandler(this.frmCmpSearchMap_Load);
            this.SizeChanged += new System.EventHandler(this.frmCmpSearchMap_SizeChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCmpSearchMap_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Resets the bar, schedules the load, splits the free width between the two panes and then
        /// swaps the designer texts for translated ones.
        /// </summary>
        private void frmCmpSearchMap_Load(object sender, EventArgs e)
        {
            pBar.Value = 0;
            // Without a map file the timer stays off and the tree and panes stay empty.
            if (mapFile != string.Empty)
            {
                // One second gives the form time to appear before timer1_Tick starts the load.
                timer1.Interval = 1000;
                timer1.Enabled = true;
            }

            // The 300 pixels on the left are kept for the tree; for a width of 1504, splitwidth is
            // 602, both panes get 587 and rhFile starts at 300 + 587 + 5 = 892.
            int splitwidth = (this.Width - 300) / 2;
            rhIO.Width = splitwidth - 15;
            rhFile.Width = rhIO.Width;
            rhFile.Left = rhIO.Left + rhIO.Width + 5;
            lbFile.Left = rhFile.Left;


            // GetUIText must run first: it hands each control's designer name and text to
            // Document.AddUITextToIO, and once LoadUIText has replaced the texts, the designer
            // texts can no longer be collected.
            GetUIText();

            LoadUIText();
        }

        /// <summary>
        /// Read the configurations of the module defined in the exported file.
        /// The file name is module_ID.dat
        /// DO0,0=TY1FF0;0;254
        /// Because the formats are different from the read operations , it require to read the two files to get the two data and show in the table . 
        /// The one is from the file ,another is from the module of online .
        /// If the two data are different ,it will be marked . Vice versa .
        /// The two files are defined in the same directory,
        /// The one is module_ID.dat         and another is module_ID.cfg
        /// </summary>
        /// <returns>the command lines read from the two files</returns>
        public List<string> LoadSearchConfig(ref CIO io, string file)
        {
            string result = string.Empty;
            // The section header is the module's comm string in square brackets; only the lines
            // after an exact match of this header, up to a line reading "END", are parsed.
            string key = "[" + Utility.ToIOCommStr(io) + "]";
            List<string> cmds = new List<string>();
            // The map path is split on backslashes to find its folder; for "C:\proj\map.txt" the
            // folder becomes "C:\proj\config\" and the file read is "C:\proj\config\map.dat".
            string[] list = file.Split('\\');
            string fn = list[list.Length - 1];                  //file name
            string dir = string.Empty;
            int flag = 0;
            if (list.Length > 0)
            {
                for (int i = 0; i < list.Length - 1; i++)
                {
                    dir += list[i] + "\\";
                }
            }
            dir += "config\\";

            // Only the part before the first dot names the files, so "map.v2.txt" leads to map.dat
            // and map.cfg.
            string[] fileName = fn.Split('.');
            file = dir + fileName[0] + ".dat";                  //file name

            // All four working lists are emptied so entries from an earlier call on the same
            // record do not stay behind.
            io.tempTitleList.Clear();
            io.tempCmdList.Clear();
            io.tempDescList.Clear();
            io.tempRecList.Clear();
            // The .dat file is read with the system default encoding, while the .cfg file below is
            // read as UTF-8.
            StreamReader sr = new StreamReader(file, System.Text.Encoding.Default);
            while (!sr.EndOfStream)
            {
                string strLine = string.Empty;                  // read each line
                // With a password, every line is decrypted before it is compared, so the section
                // header and "END" must match after decryption.
                if (password == string.Empty) strLine = sr.ReadLine();
                else strLine = winPlatform.Decrypt(password, sr.ReadLine());
                // find [Commands] tag, then read all commands and save the description
                if (flag == 1)
                {
                    // Blank lines inside a section are skipped without ending it.
                    if (strLine != string.Empty)
                    {
                        // Only an exact "END" line closes the section; if none comes, reading runs
                        // to the end of the file.
                        if (strLine == "END") break;		// encounter [END] tag, break!
                        // A line holding any of these five names is dropped from both the returned
                        // lines and the parsed lists.
                        if ((strLine.IndexOf("SET_DO_SAFE_VALUE") < 0) && (strLine.IndexOf("SET_DO_POWER_ON_VALUE") < 0) && (strLine.IndexOf("CLEAR_WDT_FLAG") < 0) &&
                           (strLine.IndexOf("SET_AO_SAFE") < 0) && (strLine.IndexOf("SET_AO_POWER") < 0))
                        {
                            // The returned list collects the kept lines of both files, the .dat
                            // lines first.
                            cmds.Add(strLine);                 // add all commands in string list for later use
                            // A .dat line is "title=command", optionally followed by "=record".
                            // The sample in the summary, "DO0,0=TY1FF0;0;254", gives the title
                            // "DO0,0" and the command "TY1FF0;0;254". A record is kept only when
                            // there are exactly three parts; a missing command or record is empty,
                            // so the three lists stay in step.
                            string[] list1 = strLine.Split('=');
                            if (list1.Length > 0) io.tempTitleList.Add(list1[0].Trim());
                            io.tempCmdList.Add(list1.Length > 1 ? list1[1].Trim() : string.Empty);
                            io.tempRecList.Add(list1.Length == 3 ? list1[2].Trim() : string.Empty);
                        }
                    }
                }
                // The header test runs after the parse step, so the header line itself is never
                // parsed; a repeated header leaves the flag at 1.
                if (strLine == key) flag = 1;
            }
            sr.Close();

            // Second pass: the same section is read from the .cfg file beside the .dat file.
            flag = 0;
            file = dir + fileName[0] + ".cfg";
            sr = new StreamReader(file, System.Text.Encoding.UTF8);
            while (!sr.EndOfStream)
            {
                string strLine = string.Empty;                  // read each line
                if (password == string.Empty) strLine = sr.ReadLine();
                else strLine = winPlatform.Decrypt(password, sr.ReadLine());
                // find [Commands] tag, then read all commands and save the description
                if (flag == 1)
                {
                    if (strLine != string.Empty)
                    {
                        if (strLine == "END") break;		// encounter [END] tag, break!
                        if ((strLine.IndexOf("SET_DO_SAFE_VALUE") < 0) && (strLine.IndexOf("SET_DO_POWER_ON_VALUE") < 0) && (strLine.IndexOf("CLEAR_WDT_FLAG") < 0) &&
                            (strLine.IndexOf("SET_AO_SAFE") < 0) && (strLine.IndexOf("SET_AO_POWER") < 0))
                        {
                            cmds.Add(strLine);                 // add all commands in string list for later use
                            // Only lines with "=" after the first character give a description; a
                            // line starting with "=" or without one adds nothing.
                            int index = 0;
                            index = strLine.IndexOf("=");
                            if (index > 0)
                            {
                                string[] list1 = strLine.Split('=');
                                if (list1.Length < 2)
                                {
                                    Console.WriteLine("");
                                }
                                else
                                {
                                    // The description is everything after the first "=", trimmed,
                                    // so "AI0=Range = 0~10V" keeps "Range = 0~10V". Descriptions
                                    // are appended in file order and pair with titles only by
                                    // position, so the .cfg section must list its entries in the
                                    // same order as the .dat section.
                                    io.tempDescList.Add(strLine.Substring(index + 1).Trim());
                                }
                            }
                        }
                    }
                }
                if (strLine == key) flag = 1;			// Detect [Commands] tag
            }
            sr.Close();
            // Titles that the .cfg section has no description for get an empty one.
            while (io.tempDescList.Count < io.tempTitleList.Count) io.tempDescList.Add(string.Empty);

            // When the .dat section gave no titles, the protocol lists are left untouched and
            // alreadyConfig keeps its old value.
            if (io.tempTitleList.Count > 0)
            {
                // DCON: the offline lists are rebuilt as position-by-position copies of the
                // working lists; the padding above makes tempDescList at least as long as the
                // title list, so tempDescList[pos] is in range.
                if (io.useProtocol < (short)MyProtocol.MRTU)               // DCON protocol
                {
                    io.offlineTitleList.Clear(); io.offlineCmdList.Clear(); io.cmdDescList.Clear();
                    int pos = 0;
                    foreach (string title in io.tempTitleList)
                    {
                        io.offlineTitleList.Add(title); io.cmdDescList.Add(io.tempDescList[pos]); io.offlineCmdList.Add(io.tempCmdList[pos]);
                        pos++;
                    }
                }
                else                                                    // MODBUS protocol
                {
                    // MODBUS: the four lists are cleared here, and the loop below only overwrites
                    // entries that already exist in modGETTitleList, so any entries it finds come
                    // from the two support checks called next.
                    io.modGETTitleList.Clear(); io.modGETCmdList.Clear(); io.cmdDescList.Clear(); io.modGETRecList.Clear();
                    ParamenterSupport.CheckVersionSupport(ref io);
                    // Backplane modules skip the protocol check.
                    if (io.module.moduleType != (short)ModuleType.Backplane) io.CheckProtocolSupport(ref io, false);//檢查此版本是否有支援Protocol
                    int pos = 0;
                    foreach (string title in io.tempTitleList)
                    {
                        int index = 0;
                        // Every position in modGETTitleList that holds the same title is
                        // overwritten; a file title not in that list is ignored. cmdDescList,
                        // modGETCmdList and modGETRecList must be at least as long as
                        // modGETTitleList for the writes to stay in range.
                        foreach (string t in io.modGETTitleList)
                        {
                            if (title == t)
                            {
                                io.cmdDescList[index] = io.tempDescList[pos];
                                io.modGETCmdList[index] = io.tempCmdList[pos];
                                io.modGETRecList[index] = io.tempRecList[pos];
                            }
                            index++;
                        }
                        pos++;
                    }
                }

                // alreadyConfig is set only when the .dat section held at least one entry.
                io.alreadyConfig = true;
            }

            // The lists on io carry the parsed form; the returned lines are the raw text of both
            // sections.
            return cmds;
        }

        private void LoadSearchMap(string file)
        {
            // The window title shows which file is being loaded.
            this.Text = "Load Search Project file = " + file;

            ushort calibrateFlag = 0;
            // The port of the previous record, starting at -1 so the first record always sets up
            // its port. Consecutive records on one port share that setup; if ports interleave, a
            // port is set up again and its search list is cleared again.
            short compare = -1;
            short usePort = -1;
            pBar.Value = 0;
            string line = string.Empty;

            // First pass: lines are counted and kept as read, without decryption; decryption
            // happens per line in the second loop.
            StreamReader sr1 = new StreamReader(file, System.Text.Encoding.Default);
            int lines = 0;
            List<string> list = new List<string>();
            bool allow = false;
            // The first pass keeps only the lines after "[END]", and each of them counts towards
            // the progress maximum.
            while (!sr1.EndOfStream)
            {
                string strLine = sr1.ReadLine();
                if (allow) 
                {
                    list.Add(strLine);
                    lines++;
                }
                // The "[END]" marker is compared before any decryption, so it must be plain text
                // in the file; lines before it are ignored.
                if (strLine == "[END]") allow = true;
            }
            // One step per kept line; since the loop below starts at 1, the bar stops one short of
            // the maximum.
            pBar.Maximum = lines;
            sr1.Close();

            string inputPassword = password;
            if (inputPassword != password)
            {
                MessageBox.Show("Wrong Password");
            }
            else
            {
                CIO searchedIO = new CIO();
                CIO testIO = new CIO();
                int i = 0;
                
                // With 10 kept lines, i runs from 1 to 9 and list[0] is never parsed.
                for (i = 1; i < list.Count; i++)                                       // ignore [IO] lines
                {
                    string strLine = list[i];
                    if (inputPassword == string.Empty) line = strLine;
                    else
                    {
                        // A line that the password does not decrypt means the password is wrong.
                        try { line = winPlatform.Decrypt(password, strLine); }
                        catch (Exception) { MessageBox.Show("Wrong Password"); break; }
                    }
                    pBar.Value = i;
                    // Lets the window repaint the bar and tree between records; tree clicks are
                    // also handled here, which is why currentPort is fetched again further down.
                    Application.DoEvents();
                    if (calibrateFlag == 0)
                    {
                        if (line.IndexOf(";") >= 0)
                        {
                            // Only lines with at least six ';'-separated fields are records, for
                            // example "a;b;c;d;e;f"; any other line is skipped.
                            string[] file2 = line.Split(';');
                            if (file2.Length > 5)
                            {
                                // The raw record is shown while it is processed.
                                statusBar.Text = line;
                                searchedIO = Utility.convertIOFromSearchInfo(line);
                                // The live firmware is set to the configured one at this point, so
                                // UpdateSummarize's two VERSION lines match unless the calls below
                                // change either value.
                                searchedIO.module.Firmware = searchedIO.module.configFirmware;
                                Document.LoadModuleINI(searchedIO.module.Aliases, ref searchedIO);
                                searchedIO.CheckProtocolSupport(ref searchedIO, Utility.Debug);
                                // Module IDs starting with "80", "90", "81" or "91" get no file
                                // lists. The ID must be at least two characters long, or Substring
                                // throws ArgumentOutOfRangeException.
                                if (searchedIO.module.ID.Substring(0, 2) != "80" && searchedIO.module.ID.Substring(0, 2) != "90" &&
                                    searchedIO.module.ID.Substring(0, 2) != "81" && searchedIO.module.ID.Substring(0, 2) != "91")
                                {
                                    LoadSearchConfig(ref searchedIO, file);               //兩種檔案中指令欄位取代
                                }
                                // Starting state for every record: no error and offline; the probe
                                // below may change both.
                                searchedIO.loadCheckErrorCode = (short)SCANResult.NO_ERROR;
                                searchedIO.operateMode = 1;
                                searchedIO.isOffline = true;
                                usePort = searchedIO.usePort;
                                // Port setup runs only when the port differs from the previous
                                // record's port.
                                if (searchedIO.usePort != compare)
                                {
                                    currentPort = ClientPool.GetClientPort(usePort);
                                    if (currentPort != null)
                                    {//Port已存在Pool中
                                        // A pooled port left in the error state is set back to
                                        // open success so it is opened again below.
                                        if (currentPort.existState == (int)COMSocketState.COM_ERRORNUM) currentPort.existState = (int)COMSocketState.COM_OPEN_SUCCESS;
                                    }
                                    else                //Port 不存在 Pool中
                                    {
                                        // A port not in the pool is added either way; it is marked
                                        // as present only when IOAPI.GetPacCOM knows it, otherwise
                                        // it is marked COM_NON.
                                        if (IOAPI.GetPacCOM(usePort) != null)           //可以從IOApi中找到Port
                                        {
                                            currentPort = new ClientPort(searchedIO.usePort);
                                            ClientPool.AddClientPortToPool(currentPort);
                                            currentPort.existState = (int)COMSocketState.COM_OPEN_SUCCESS;
                                        }
                                        else     //無法從IOApi中找到Port
                                        {
                                            currentPort = new ClientPort(searchedIO.usePort);
                                            ClientPool.AddClientPortToPool(currentPort);
                                            currentPort.existState = (int)COMSocketState.COM_NON;
                                        }
                                    }
                                    // The port's list of searched records is emptied before this
                                    // record and the following records on the port are added to
                                    // it.
                                    currentPort.searchIOList.Clear();
                                    // Only states of zero or more are opened; a failed open is
                                    // recorded as COM_OPEN_FAIL and the port is closed.
                                    if (currentPort.existState >= 0)            //此COM port非不存在
                                    {
                                        bool openFlag = currentPort.Open();
                                        if (!openFlag)
                                        {
                                            currentPort.existState = (int)COMSocketState.COM_OPEN_FAIL;
                                            currentPort.Close();
                                        }
                                        else currentPort.existState = (int)COMSocketState.COM_OPEN_SUCCESS;
                                    }
                                    // The port node is added to the tree if it is not there yet,
                                    // and EventCenter is told about the port.
                                    compare = searchedIO.usePort;
                                    AddCOMNode(currentPort);
                                    EventCenter.OnAddCOMNode(searchedIO.usePort);
                                }
                                // For the later records of the same port, currentPort is taken again
                                // from the pool, as a tree click during DoEvents may have changed it.
                                currentPort = ClientPool.GetClientPort(searchedIO.usePort);
                                // Only records on a port that opened are probed; the others get an
                                // error code in the else branch.
                                if (currentPort.existState == (int)COMSocketState.COM_OPEN_SUCCESS)                      //開port成功
                                {
                                    testIO = new CIO(); short result = -1; string testModuleID = string.Empty, testModuleID1 = string.Empty;
                                    // A record with subCOMFlag is not probed: it counts as found
                                    // under its own ID, so it always matches.
                                    if (searchedIO.module.subCOMFlag)           //RS-232 controller
                                    {
                                        result = (short)SCANResult.NO_ERROR; testModuleID = searchedIO.module.ID;
                                    }
                                    else
                                    {
                                        testModuleID = string.Empty; testModuleID1 = string.Empty;
                                        // The one-second timeout is set on the record and then
                                        // copied to the probe record with the other port settings.
                                        searchedIO.useTimeout = 1000;
                                        if (searchedIO.module.ID.Substring(0, 2) != "80" || searchedIO.module.ID.Substring(0, 2) != "90" ||
                                          searchedIO.module.ID.Substring(0, 2) != "81" || searchedIO.module.ID.Substring(0, 2) != "91")
                                        {
                                            testIO.usePort = searchedIO.usePort; testIO.useProtocol = searchedIO.useProtocol; testIO.useTimeout = searchedIO.useTimeout;
                                            testIO.useBaudrate = searchedIO.useBaudrate; testIO.useChecksum = searchedIO.useChecksum;
                                        }
                                        // A backplane port first asks Platform.ChangeToSlot for
                                        // the slot; a non-empty answer is taken as the module ID
                                        // without any probe.
                                        if (currentPort.backplaneCom)           //Port為LAN
                                        {
                                            testIO.netAddress = searchedIO.netAddress; testIO.slotLocate = searchedIO.slotLocate;
                                            testModuleID1 = Platform.ChangeToSlot((byte)searchedIO.slotLocate);
                                            if (testModuleID1 != string.Empty)       //On Linux , we could use API to access backplane 
                                            {//可以從API得到資訊
                                                testIO.module.ID = testModuleID1; testIO.module.Firmware = "0"; testIO.module.moduleType = (short)ModuleType.Backplane;
                                                testIO.netAddress = (int)NetAddress.BACKPLANE_SLOT; result = (short)SCANResult.NO_ERROR; //PAC build-in COM at here is RS-232 mode
                                                testModuleID = testModuleID1;
                                            }
                                            else        //Has to find on WIN platform 
                                            {//從掃描找到資訊
                                                // Without that answer the slot is probed at the
                                                // default address at 115200 baud, no parity, 8 data
                                                // bits and 1 stop bit, whatever the record says.
                                                testIO.netAddress = (int)NetAddress.DEFAULT; testIO.useParity = (short)Parity.NoParity;
                                                testIO.useDataBit = (short)DataBit.EightDataBit; testIO.useStopBit = (short)StopBit.OneStopBit;
                                                testIO.useBaudrate = (short)BaudrateIndex.BAUDRATE_115200; testIO.module.moduleType = (short)ModuleType.Null;
                                                result = Protocol.GetModuleName(testIO, ref testModuleID);
                                            }
                                        }
                                        else        //一般RS-232 COM Port
                                        {//從掃描找到資訊
                                            // A plain port is probed with the record's own address
                                            // and framing.
                                            testIO.netAddress = searchedIO.netAddress; testIO.useParity = searchedIO.useParity; testIO.useDataBit = searchedIO.useDataBit;
                                            testIO.useStopBit = searchedIO.useStopBit; result = Protocol.GetModuleName(testIO, ref testModuleID);
                                        }
                                    }
                                    if (result == (int)SCANResult.NO_ERROR)                             //扫描讀取模塊無誤
                                    {
                                        testIO.module.ID = testModuleID;
                                        Utility.LoadIOBasicInfo(ref testIO);
                                        // A different answer keeps the record offline, stores the
                                        // answered ID in errID and marks it DIFFERENT_ID_DETECTED;
                                        // ShowSearchIO prints errID in brackets.
                                        if (testModuleID != searchedIO.module.ID)
                                        {
                                            searchedIO.isOffline = true; searchedIO.module.errID = testModuleID; searchedIO.loadCheckErrorCode = (short)SCANResult.DIFFERENT_ID_DETECTED;
                                            currentPort.AddIOToSearchPort(searchedIO);
                                        }
                                        else        //I-87K回覆ID和檔案中ID匹配，讀取成功
                                        {
                                            testIO.isOffline = false; testIO.module.subCOMFlag = searchedIO.module.subCOMFlag;
                                            if (!testIO.module.subCOMFlag)           //非RS-232 Controller
                                            {
                                                if (searchedIO.module.moduleType == (short)ModuleType.Backplane)               //API存取
                                                    testIO.module.hVersion = 0;
                                            }
                                            else
                                                searchedIO.module.hVersion = 0;
                                            // A matching ID marks the record online, which makes
                                            // UpdateSummarize fill the module pane as well.
                                            searchedIO.loadCheckErrorCode = (short)SCANResult.NO_ERROR; searchedIO.isOffline = false;
                                            currentPort.AddIOToSearchPort(searchedIO);
                                        }
                                    }
                                    else                //扫描讀取模塊有誤，找不到對應的模塊
                                    {
                                        // A failed probe is reported as PORT_NOT_CONNECTED.
                                        searchedIO.loadCheckErrorCode = (short)SCANResult.PORT_NOT_CONNECTED;
                                        currentPort.AddIOToSearchPort(searchedIO);
                                    }
                                }
                                else                //開port失敗
                                {
                                    // COM_NON is reported as a missing port; any other state that
                                    // is not open success is reported as an open failure.
                                    if (currentPort.existState == (int)COMSocketState.COM_NON) searchedIO.loadCheckErrorCode = (short)SCANResult.PORT_NOT_EXIST;
                                    else searchedIO.loadCheckErrorCode = (short)SCANResult.PORT_OPEN_FAIL;
                                    currentPort.AddIOToSearchPort(searchedIO);
                                }
                                // Every parsed record reaches the tree and the panes, whatever its
                                // result code.
                                ShowSearchIO(searchedIO, 1);
                            }
                        }
                    }
                }
            }
        }

        private void ShowSearchIO(CIO searchedIO, int mode)
        {
            string name = "COM" + searchedIO.usePort;
            string[] temp;
            // Finds the port node by the number after "COM"; a top-level node without that form
            // makes Convert.ToInt16 throw. If no node matches, rootNode keeps its previous value.
            foreach (TreeNode node in treeV.Nodes)
            {
                temp = node.Text.Split(':');
                if (Convert.ToInt16(temp[0].Substring(3)) == searchedIO.usePort)
                {
                    rootNode = node;
                    break;
                }
            }

            // The panes are redrawn for every record, so after a load they show the last record.
            UpdateSummarize(searchedIO);//mode 0 reset , mode 1 search

            TreeNode childNode = new TreeNode("");
            string port = string.Empty;
            // The tail of the node text is built from ':'-separated fields, and
            // treeV_NodeMouseClick_1 reads them back by position. A backplane entry at slot 3 with
            // baud index 10 and checksum 0 gives ":S3:A:0:<parity>:<protocol>"; an API-listed
            // module gives ":S3:-:-:-:API".
            if (currentPort.backplaneCom)                                       //LAN
            {
                backplanePort = currentPort.portNum;
                if (searchedIO.module.moduleType == (short)ModuleType.Backplane)
                    port = string.Format(":S{0:X1}:{1}:{2}:{3}:{4}", searchedIO.slotLocate, "-", "-", "-", "API");   //Get from API
                else
                    port = string.Format(":S{0:X1}:{1:X1}:{2}:{3}:{4}", searchedIO.slotLocate, searchedIO.useBaudrate, searchedIO.useChecksum, Var.parityFormatStr[searchedIO.parityIndex], Var.protocolFormat[searchedIO.useProtocol]);
            }
            else                                                                //一般RS-232 COM Port或是RS-232 Controller(I-7188EX/7418)
            {
                if (searchedIO.module.subCOMFlag) port = searchedIO.module.Aliases + ":RS-232";
                else port = string.Format(":{0:X2}:{1:X1}:{2}:{3}:{4}", searchedIO.netAddress, searchedIO.useBaudrate, searchedIO.useChecksum, Var.parityFormatStr[searchedIO.parityIndex], Var.protocolFormat[searchedIO.useProtocol]);
            }
            // ru87K records, and remote8K records other than DI_O and Counter, are placed under
            // the last entry of the port node. The port node must already have an entry, since
            // Nodes[index - 1] with index 0 throws.
            if (searchedIO.module.ru87K || searchedIO.module.remote8K)
            {
                if (searchedIO.module.ru87K ||
                    (searchedIO.module.remote8K && searchedIO.module.moduleType != (short)ModuleType.DI_O && searchedIO.module.moduleType != (short)ModuleType.Counter))
                {
                    /* RU87K or Remote control function of 87K and I-8KRu in series */
                    int index = rootNode.Nodes.Count;           //COM node下新增一個RU87K節點
                    TreeNode node = new TreeNode();
                    switch (searchedIO.loadCheckErrorCode)
                    {
                        case (int)SCANResult.NO_ERROR:
                            // The status text is chosen by result code; a code not listed here
                            // leaves the node text empty.
                            node.Text = " -" + searchedIO.module.Aliases + port + ":" + Var.msg_loadError0; break;
                        case (int)SCANResult.VERSION_NOT_SUPPORT:
                            node.Text = " -" + searchedIO.module.Aliases + port + ":" + Var.msg_loadError1; break;
                        case (int)SCANResult.PORT_NOT_CONNECTED:
                            node.Text = " -" + searchedIO.module.Aliases + port + ":" + Var.msg_loadError2; break;
                        case (int)SCANResult.DIFFERENT_ID_DETECTED:
                            node.Text = " -" + searchedIO.module.Aliases + port + ":[" + searchedIO.module.errID + "]" + Var.msg_loadError3; break;
                        case (int)SCANResult.PORT_OPEN_FAIL:
                            node.Text = " -" + searchedIO.module.Aliases + port + ":Port " + searchedIO.usePort.ToString() + " " + Var.msg_loadError4; break;
                        case (int)SCANResult.PORT_NOT_EXIST:
                            node.Text = " -" + searchedIO.module.Aliases + port + ":Port " + searchedIO.usePort.ToString() + " " + Var.msg_loadError5; break;
                    }
                    rootNode.Nodes[index - 1].Nodes.Add(node);
                }
                else
                {
                    // remote8K DI_O and Counter records get a plain "(87K)" entry with no status.
                    childNode.Text = " -" + searchedIO.module.Aliases + "(87K)";
                    rootNode.Nodes.Add(childNode);
                }
            }
            else if (searchedIO.module.subCOMFlag)           //RS-232 Controller
            {
                // The text is the alias plus ":RS-232"; treeV_NodeMouseClick_1 returns early on
                // such nodes.
                childNode.Text = port;
                rootNode.Nodes.Add(childNode);
            }
            else
            {
                // Same status texts as above, added directly under the port node.
                switch (searchedIO.loadCheckErrorCode)
                {
                    case (int)SCANResult.NO_ERROR:
                        childNode.Text = " -" + searchedIO.module.Aliases + port + ":" + Var.msg_loadError0; break;
                    case (int)SCANResult.VERSION_NOT_SUPPORT:
                        childNode.Text = " -" + searchedIO.module.Aliases + port + ":" + Var.msg_loadError1; break;
                    case (int)SCANResult.PORT_NOT_CONNECTED:
                        childNode.Text = " -" + searchedIO.module.Aliases + port + ":" + Var.msg_loadError2; break;
                    case (int)SCANResult.DIFFERENT_ID_DETECTED:
                        childNode.Text = " -" + searchedIO.module.Aliases + port + ":[" + searchedIO.module.errID + "]" + Var.msg_loadError3; break;
                    case (int)SCANResult.PORT_OPEN_FAIL:
                        childNode.Text = " -" + searchedIO.module.Aliases + port + ":Port " + searchedIO.usePort.ToString() + " " + Var.msg_loadError4; break;
                    case (int)SCANResult.PORT_NOT_EXIST:
                        childNode.Text = " -" + searchedIO.module.Aliases + port + ":Port " + searchedIO.usePort.ToString() + " " + Var.msg_loadError5; break;
                }
                rootNode.Nodes.Add(childNode);
            }

            // Expanding after each record keeps every new entry visible during the load.
            treeV.ExpandAll();
        }

        private void AddCOMNode(ClientPort addedClient)
        {//掃描前，先把所有列出的COMPort建立，放在treeV上
            bool exist = false;
            string[] list;
            // Port nodes are matched by the number after "COM" in the text before the first ':'.
            foreach (TreeNode node in treeV.Nodes)
            {
                list = node.Text.Split(':');
                if (Convert.ToInt16(list[0].Substring(3)) == addedClient.portNum)
                {
                    exist = true;
                    break;
                }
            }
            // A new node is created only for a port not yet in the tree; its state suffix reflects
            // existState at this moment and is not updated later. For example, a failed open on
            // port 3 gives "COM3:Open Failed".
            if (!exist)
            {
                rootNode = new TreeNode();
                if (addedClient.backplaneCom)
                {
                    if (addedClient.existState == (int)COMSocketState.COM_OPEN_SUCCESS)
                        rootNode.Text = "COM" + addedClient.portNum + ":Backplane";
                    else
                        rootNode.Text = "COM" + addedClient.portNum + ":Backplane:Open Failed";
                }
                else
                {
                    if (addedClient.existState == (int)COMSocketState.COM_NON)
                        rootNode.Text = "COM" + addedClient.portNum + ":Not exist";
                    else if (addedClient.existState == (int)COMSocketState.COM_OPEN_FAIL)
                        rootNode.Text = "COM" + addedClient.portNum + ":Open Failed";
                    else
                        rootNode.Text = "COM" + addedClient.portNum;
                }
                treeV.Nodes.Add(rootNode);//在treeview1上添加一個TreeNode物件
            }
        }

        private TreeNode GetCOMNode(short port)
        {
            foreach (TreeNode node in treeV.Nodes)
            {
                // Matches by substring, so asking for port 1 also matches "COM12"; the first
                // matching node in tree order is returned, and null if none matches.
                if (node.Text.IndexOf("COM" + port) >= 0) return node;
            }
            return null;
        }

        /// <summary>
        /// 清除目前COM port下標記為*的節點
        /// </summary>
        private void ResetSearchNode()
        {
            string[] list;
            foreach (TreeNode node in treeV.Nodes)
            {
                list = node.Text.Split(':');
                // Only nodes with exactly two ':' parts where the second is "*" (for example
                // "COM3:*") are cleared, and only if they belong to currentPort, which must not be
                // null.
                if (list.Length == 2)
                {
                    if (list[1] == "*")
                    {
                        if (Convert.ToInt16(list[0].Substring(3)) == currentPort.portNum)
                            node.Nodes.Clear();
                    }
                }
            }
        }

        private void treeV_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// The parameter gIO hides the form field of the same name, so everything here reads the
        /// record passed in. Both panes are cleared and refilled; the module pane is written only
        /// when the record is online.
        /// </summary>
        private void UpdateSummarize(CIO gIO)
        {
            int index = 0;

            string verLine1 = "VERSION = " + gIO.module.Firmware;
            string verLine2 = "VERSION = " + gIO.module.configFirmware;
            bool matched = false;
            // Mismatching versions are written with a ">> " prefix in blue text.
            if (verLine1 == verLine2) matched = true;
            else matched = false;
            index = 0;
            rhFile.Text = "";
            if (matched) AppendText(rhFile, verLine2, Color.White, Color.Black);
            else
            {
                AppendText(rhFile, ">> " + verLine2, Color.White, Color.Blue);
            }

            rhIO.Text = "";
            if (!gIO.isOffline)
            {
                if (matched) AppendText(rhIO, verLine1, Color.White, Color.Black);
                else
                {
                    AppendText(rhIO, ">> " + verLine1, Color.White, Color.Blue);
                }
            }

            if (gIO.useProtocol < (short)MyProtocol.MRTU)             //DCON protocol
            {
                int pos = -1;
                // Nothing is listed unless both titles and descriptions exist.
                if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                {
                    foreach (string title in gIO.tempTitleList)
                    {
                        // pos is advanced before the skip below, so it stays aligned with
                        // tempDescList even when a title is skipped.
                        pos++;
                        index = -1;
                        // Titles for which GetCmd leaves index at -1 are not shown at all.
                        gIO.GetCmd(title, ref index);
                        if (index == -1) continue;
                        string str1 = string.Format("{0} = {1}", title, gIO.tempDescList[pos]);
                        string commandDesc = gIO.tempDescList[pos];
                        // Offline records fill only the file pane.
                        if (gIO.isOffline)
                        {
                            // Only the first entry is split into parts.
                            if (pos == 0) // 打印第一个元素
                            {
                                if (HasTypeMarkers(str1))
                                {
                                    string text1 = string.Empty;
                                    int j = 0;
                                    // The indent is two spaces per title character, so a
                                    // one-letter title indents the following parts by three spaces
                                    // in total.
                                    for (j = 0; j < title.Length; j++) text1 += "  ";
                                    // The first entry is split at "TT", "CC" and "FF", which must
                                    // appear in that order after the "=". For example, "A = TTx
                                    // CCy FFz" gives ttPos 4, ccPos 8 and ffPos 12, producing "A
                                    // =", "TTx", "CCy" and "FFz". If a marker is missing or out of
                                    // order, the entry is shown whole. A title that itself contains
                                    // a marker shifts the split.
                                    int ttPos = str1.IndexOf("TT");
                                    int ccPos = str1.IndexOf("CC");
                                    int ffPos = str1.IndexOf("FF");
                                    string str5 = str1.Substring(0, ttPos - 1).Trim();
                                    string str6 = str1.Substring(ttPos, ccPos - ttPos - 1).Trim();
                                    string str7 = str1.Substring(ccPos, ffPos - ccPos - 1).Trim();
                                    string str8 = str1.Substring(ffPos).Trim();
                                    AppendText(rhFile, str5, Color.White, Color.Black);
                                    AppendText(rhFile, text1 + " " + str6, Color.White, Color.Black);
                                    AppendText(rhFile, text1 + " " + str7, Color.White, Color.Black);
                                    AppendText(rhFile, text1 + " " + str8, Color.White, Color.Black);
                                }
                                else
                                {
                                    AppendText(rhFile, str1, Color.White, Color.Black);
                                }

                            }
                            else
                                AppendText(rhFile, str1, Color.White, Color.Black);
                        }
                        else                //線上比對模式
                        {
                            // Online: the title is looked up in offlineTitleList, and its position
                            // picks the cmdDescList entry; a title that is not found is not shown.
                            if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                            {
                                bool matchFlag = false;
                                index = 0;
                                foreach (string title2 in gIO.offlineTitleList)
                                {
                                    if (title2 == title)
                                    {
                                        matchFlag = true;
                                        break;
                                    }
                                    index++;
                                }
                                if (matchFlag)
                                {
                                    string str2 = string.Format("{0} = {1}", title, gIO.cmdDescList[index]);
                                    string commandDesc1 = gIO.cmdDescList[index];
                                    if (pos == 0)
                                    {
                                        // The split is used only when both descriptions are
                                        // non-empty and both lines carry the markers, which keeps
                                        // every Substring length in range.
                                        if (commandDesc.Length > 0 && commandDesc1.Length > 0 && HasTypeMarkers(str1) && HasTypeMarkers(str2))
                                        {
                                            string text1 = string.Empty;
                                            int j = 0;
                                            for (j = 0; j < title.Length; j++) text1 += "  ";
                                            int ttPos = str1.IndexOf("TT");
                                            int ccPos = str1.IndexOf("CC");
                                            int ffPos = str1.IndexOf("FF");
                                            string str5 = str1.Substring(0, ttPos - 1).Trim();
                                            string str6 = str1.Substring(ttPos, ccPos - ttPos - 1).Trim();
                                            string str7 = str1.Substring(ccPos, ffPos - ccPos - 1).Trim();
                                            string str8 = str1.Substring(ffPos).Trim();

                                            int ttPos1 = str2.IndexOf("TT");
                                            int ccPos1 = str2.IndexOf("CC");
                                            int ffPos1 = str2.IndexOf("FF");
                                            string str51 = str2.Substring(0, ttPos1 - 1).Trim();
                                            string str61 = str2.Substring(ttPos1, ccPos1 - ttPos1 - 1).Trim();
                                            string str71 = str2.Substring(ccPos1, ffPos1 - ccPos1 - 1).Trim();
                                            string str81 = str2.Substring(ffPos1).Trim();

                                            // Each of the four parts is compared on its own, and
                                            // only differing parts get the ">> " prefix and a
                                            // yellow background in both panes.
                                            if (str5 == str51)
                                            {
                                                AppendText(rhIO, str51, Color.White, Color.Black);
                                                AppendText(rhFile, str5, Color.White, Color.Black);
                                            }
                                            else
                                            {
                                                AppendText(rhIO, ">> " + title + " = " + str51, Color.Yellow, Color.Black);
                                                AppendText(rhFile, ">> " + title + " = " + str5, Color.Yellow, Color.Black);
                                            }

                                            if (str6 == str61)
                                            {
                                                AppendText(rhIO, text1 + " " + str61, Color.White, Color.Black);
                                                AppendText(rhFile, text1 + " " + str6, Color.White, Color.Black);
                                            }
                                            else
                                            {
                                                AppendText(rhIO, ">> " + text1 + " " + str61, Color.Yellow, Color.Black);
                                                AppendText(rhFile, ">> " + text1 + " " + str6, Color.Yellow, Color.Black);
                                            }

                                            if (str7 == str71)
                                            {
                                                AppendText(rhIO, text1 + " " + str71, Color.White, Color.Black);
                                                AppendText(rhFile, text1 + " " + str7, Color.White, Color.Black);
                                            }
                                            else
                                            {
                                                AppendText(rhIO, ">> " + text1 + " " + str71, Color.Yellow, Color.Black);
                                                AppendText(rhFile, ">> " + text1 + " " + str7, Color.Yellow, Color.Black);
                                            }

                                            if (str8 == str81)
                                            {
                                                AppendText(rhIO, text1 + " " + str81, Color.White, Color.Black);
                                                AppendText(rhFile, text1 + " " + str8, Color.White, Color.Black);
                                            }
                                            else
                                            {
                                                AppendText(rhIO, ">> " + text1 + " " + str81, Color.Yellow, Color.Black);
                                                AppendText(rhFile, ">> " + text1 + " " + str8, Color.Yellow, Color.Black);
                                            }
                                        }
                                        else
                                        {
                                            // Otherwise the first entry is compared as a whole
                                            // line.
                                            if (str2 != str1)
                                            {
                                                AppendText(rhIO, ">> " + str2, Color.Yellow, Color.Black);
                                                AppendText(rhFile, ">> " + str1, Color.Yellow, Color.Black);
                                            }
                                            else
                                            {
                                                AppendText(rhIO, str2, Color.White, Color.Black);
                                                AppendText(rhFile, str1, Color.White, Color.Black);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (str2 != str1)
                                        {
                                            AppendText(rhIO, ">> " + str2, Color.Yellow, Color.Black);
                                            AppendText(rhFile, ">> " + str1, Color.Yellow, Color.Black);
                                        }
                                        else
                                        {
                                            // Identical entries whose two descriptions are both
                                            // empty are left out, so blank entries are not listed.
                                            if (commandDesc == "" && commandDesc1 == "") { continue; }
                                            AppendText(rhIO, str2, Color.White, Color.Black);
                                            AppendText(rhFile, str1, Color.White, Color.Black);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else                                //MODBUS protocol
            {
                // MODBUS: titles come from modGETTitleList and are paired with tempDescList and
                // cmdDescList by position; the loop stops when tempDescList runs out. cmdDescList
                // must be at least as long for the online branch.
                if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                {
                    foreach (string t in gIO.modGETTitleList)
                    {
                        if (index >= gIO.tempDescList.Count) break;
                        string str1 = string.Format("{0} = {1}", t, gIO.tempDescList[index]);
                        if (gIO.isOffline)
                        {
                            // Empty descriptions are not listed offline.
                            if (gIO.tempDescList[index] != "") AppendText(rhFile, str1, Color.White, Color.Black);
                        }
                        else                //線上比對模式
                        {
                            // Online, an entry is compared only when both descriptions are
                            // non-empty.
                            if (gIO.tempDescList[index] != "" && gIO.cmdDescList[index] != "")
                            {
                                if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                {
                                    string str2 = string.Format("{0} = {1}", t, gIO.cmdDescList[index]);
                                    if (str2 != str1)
                                    {
                                        AppendText(rhIO, ">> " + str2, Color.Yellow, Color.Black);
                                        AppendText(rhFile, ">> " + str1, Color.Yellow, Color.Black);
                                    }
                                    else
                                    {
                                        AppendText(rhIO, str2, Color.White, Color.Black);
                                        AppendText(rhFile, str1, Color.White, Color.Black);
                                    }
                                }
                            }
                        }
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Whether a first description line holds "TT", "CC" and "FF" in that order after its
        /// first character, so that it can be split at them.
        /// </summary>
        private static bool HasTypeMarkers(string line)
        {
            // With TT after the first character, CC after TT and FF after CC, every Substring
            // length in UpdateSummarize's split is zero or more; for "A = TT1 CC2 FF3" the
            // positions are 4, 8 and 12.
            int ttPos = line.IndexOf("TT");
            return ttPos > 0 && line.IndexOf("CC") > ttPos && line.IndexOf("FF") > line.IndexOf("CC");
        }

        public void AppendText(RichTextBox box, string text, Color backColor, Color frontColor)
        {
            // Sets the selection colours, then appends the text and a line break; the background
            // colour comes before the text colour, so plain lines pass White, then Black.
            box.SelectionColor = frontColor;
            box.SelectionBackColor = backColor;
            box.AppendText(text);
            box.AppendText(Environment.NewLine);
        }

        private void treeV_NodeMouseClick_1(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Entry texts start with " -", so after trimming they begin with "-" followed by the
            // alias.
            string addr = e.Node.Text.Trim();
            string header = string.Empty;
            string[] temp;

            header = addr.Split(':')[0];
            // RS-232 controller entries, and texts containing "-COM", are not handled.
            if (addr.IndexOf("-COM") >= 0 || addr.IndexOf("RS-232") >= 0) return;
            // A port node makes that port current; "COM3:Open Failed" gives header "COM3" and port
            // 3.
            if (header.IndexOf("COM") >= 0)
            {
                string[] list = e.Node.Text.Split(':');
                short PORT_X = Convert.ToInt16(list[0].Substring(3));
                if (list[0].IndexOf("COM") >= 0)
                {
                    currentPort = ClientPool.GetClientPort(PORT_X);
                    if (previousPort != currentPort)
                    {
                        previousPort = currentPort;
                    }
                }
            }
            else            //I/O node
            {
                string typeStr1 = string.Empty;
                // For an entry, the port number comes from its parent, or from its grandparent
                // when the entry is nested under another entry.
                if (header.Substring(0, 1) == "-")
                {
                    if (e.Node.Parent.Text.IndexOf("COM") < 0) typeStr1 = e.Node.Parent.Parent.Text;
                    else typeStr1 = e.Node.Parent.Text;
                }
                string[] list = typeStr1.Split(':');
                short PORT_X = Convert.ToInt16(list[0].Substring(3));
                if (list[0].IndexOf("COM") >= 0)
                {
                    currentPort = ClientPool.GetClientPort(PORT_X);
                    if (previousPort != currentPort)
                    {
                        previousPort = currentPort;
                    }
                }
                // The fields are read in the order ShowSearchIO wrote them: alias, address or
                // slot, baud index, checksum, parity text and protocol text.
                temp = addr.Split(':');
                string NAME = temp[0];
                if (NAME.Substring(0, 1) == "-") NAME = NAME.Substring(1);

                CIO io = new CIO();
                io.module.ID = NAME;
                io.useInterface = (short)IO_ACCESS.THROUGH_COM_PORT;
                // A second field containing "S" is a backplane slot in hex; a "-" in the third
                // field marks a module listed through the API, as ShowSearchIO writes it.
                if (temp[1].IndexOf("S") >= 0)  //S1:-:-:N81 -> Slot : X , COM: -
                {
                    //ONLY has RS-232
                    io.slotLocate = Convert.ToInt16(temp[1].Substring(1), 16);
                    if (temp[2] == "-")
                    {
                        io.module.moduleType = (short)ModuleType.Backplane; io.netAddress = (int)NetAddress.BACKPLANE_SLOT;
                    }
                    else
                    {
                        io.module.remote8K = false; io.module.ru87K = false; io.module.moduleType = (short)ModuleType.Null;
                        io.netAddress = (int)NetAddress.DEFAULT;
                        // For "-Alias:S3:A:0:N81:<protocol>", slot is 3, baud index is 0x0A = 10
                        // and checksum is 0.
                        io.useBaudrate = Convert.ToInt16(temp[2], 16); io.useChecksum = Convert.ToInt16(temp[3]);
                        // Only these four parity texts are known; any other text leaves the
                        // record's parity, data bits and stop bits unchanged.
                        switch (temp[4])
                        {
                            case "N81":
                                io.useParity = (short)Parity.NoParity;
                                io.useDataBit = (short)DataBit.EightDataBit;
                                io.useStopBit = (short)StopBit.OneStopBit;
                                break;
                            case "N82":
                                io.useParity = (short)Parity.NoParity;
                                io.useDataBit = (short)DataBit.EightDataBit;
                                io.useStopBit = (short)StopBit.TwoStopBit;
                                break;
                            case "E81":
                                io.useParity = (short)Parity.EventParity;
                                io.useDataBit = (short)DataBit.EightDataBit;
                                io.useStopBit = (short)StopBit.OneStopBit;
                                break;
                            case "O81":
                                io.useParity = (short)Parity.OddParity;
                                io.useDataBit = (short)DataBit.EightDataBit;
                                io.useStopBit = (short)StopBit.OneStopBit;
                                break;
                        }
                        // The protocol index is the text's position in Var.protocolFormat, or -1
                        // if the text is not there.
                        io.useProtocol = (short)Array.IndexOf(Var.protocolFormat, temp[5]);//DCON、Modbus RTU等
                    }
                }
                else                            //3B:9600:8:N81:DCON   or 1:9600:8:N81:DCON
                {
                    // RS-232 controller or RS-485
                    io.module.moduleType = (short)ModuleType.Null; io.netAddress = Convert.ToInt16(temp[1], 16);
                    io.useBaudrate = Convert.ToInt16(temp[2], 16); io.useChecksum = Convert.ToInt16(temp[3]);
                    switch (temp[4])
                    {
                        case "N81":
                            io.useParity = (short)Parity.NoParity;
                            io.useDataBit = (short)DataBit.EightDataBit;
                            io.useStopBit = (short)StopBit.OneStopBit;
                            break;
                        case "N82":
                            io.useParity = (short)Parity.NoParity;
                            io.useDataBit = (short)DataBit.EightDataBit;
                            io.useStopBit = (short)StopBit.TwoStopBit;
                            break;
                        case "E81":
                            io.useParity = (short)Parity.EventParity;
                            io.useDataBit = (short)DataBit.EightDataBit;
                            io.useStopBit = (short)StopBit.OneStopBit;
                            break;
                        case "O81":
                            io.useParity = (short)Parity.OddParity;
                            io.useDataBit = (short)DataBit.EightDataBit;
                            io.useStopBit = (short)StopBit.OneStopBit;
                            break;
                    }
                    // Unlike the backplane branch, the protocol is matched by fixed names; any
                    // other name leaves the default.
                    switch (temp[5])
                    {
                        case "DCON":
                            io.useProtocol = (short)MyProtocol.DCON;
                            break;
                        case "MRTU":
                            io.useProtocol = (short)MyProtocol.MRTU;
                            break;
                        case "ASCII":
                            io.useProtocol = (short)MyProtocol.ASCII;
                            break;
                    }
                }


                // Nothing is shown unless the module's INI data loads for the alias.
                bool alreadyOpenConfigFile = Document.LoadModuleINI(NAME, ref io);
                if (alreadyOpenConfigFile)
                {
                    if (io.module.moduleType != (short)ModuleType.Backplane)            //模組非API存取
                    {
                        if (io.module.ID != string.Empty)
                        {
                            int pos = 0;           //可能會選到其他節點，需檢查Index範圍
                            pos = e.Node.Index;
                            // The node's index within its parent is only a range check against the
                            // port's searched list; the record itself is found by findSearchedIO,
                            // and its stored info string goes to the status bar.
                            if (pos >= 0 && pos < currentPort.searchIOList.Count)
                            {
                                CIO searchedIO = currentPort.findSearchedIO(io);
                                statusBar.Text = searchedIO.searchedInfoStr;
                                UpdateSummarize(searchedIO);
                            }
                        }
                    }
                    else
                    {
                        // API modules have no settings to compare, so both panes show a fixed
                        // note.
                        rhFile.Text = "Module configured via API";
                        rhIO.Text = "Module configured via API";
                    }
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            ticks++;
            if (ticks >= 1)
            {
                // The timer is switched off before the load because LoadSearchMap calls
                // Application.DoEvents; a running timer could then tick again and start a second
                // load. A missing file simply leaves the form empty.
                timer1.Enabled = false;
                if (FileUtil.IsFileExist(mapFile))
                {
                    LoadSearchMap(mapFile);
                }
            }
        }

        private void btnUpdateToIO_Click(object sender, EventArgs e)
        {

        }

        private void statusBar_PanelClick(object sender, StatusBarPanelClickEventArgs e)
        {

        }

        private void frmCmpSearchMap_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The dialog always reports OK, however the window is closed.
            this.DialogResult = DialogResult.OK;
        }

        private void LoadUIText()
        {
            // System parameters are loaded first because the font loop reads Var.fontStype,
            // Var.fontSize and Var.fontType.
            Document.LoadSystemPara();
            //Update Forms UI Text
            FontStyle newFont = FontStyle.Regular;
            float size = 10.0f;
            int index = 0;

            // The loops below treat gIO.uiName and gIO.uiValue as parallel lists: a control whose
            // trimmed text equals uiName[k] gets uiValue[k], and the first match wins.
            Document.LoadUIText(ref gIO);
            try
            {
                foreach (Control control in this.Controls)
                {
                    // fontStype 0 means regular, anything else bold; fontType 0 means Arial,
                    // anything else Tahoma. Every top-level control gets the new font, replacing
                    // the designer fonts of the tree and panes.
                    if (Var.fontStype == 0) newFont = FontStyle.Regular;
                    else newFont = FontStyle.Bold;
                    size = Var.fontSize;
                    if (Var.fontType == 0)
                    {
                        control.Font = new Font("Arial", size, newFont);
                    }
                    else
                    {
                        control.Font = new Font("Tahoma", size, newFont);
                    }
                    // Combo boxes, text boxes and list boxes keep their text; tab controls are
                    // searched two levels deep for pages and controls to translate.
                    if (control is ComboBox)
                    {
                    }
                    else if (control is TextBox)
                    {
                    }
                    else if (control is TabControl)
                    {
                        TabControl tabC = (TabControl)control;
                        for (int i = 0; i < tabC.TabPages.Count; i++)
                        {
                            index = 0;
                            foreach (string uiText in gIO.uiName)
                            {
                                if (tabC.TabPages[i].Text.Trim() == uiText)
                                {
                                    tabC.TabPages[i].Text = gIO.uiValue[index]; break;
                                }
                                index++;
                            }
                            foreach (Control c2 in tabC.TabPages[i].Controls)
                            {
                                if (c2 is ComboBox)
                                {
                                }
                                else if (c2 is TextBox)
                                {
                                }
                                else if (c2 is NumericUpDown)
                                {
                                }
                                else if (c2 is ListBox)
                                {
                                }
                                else if (c2 is TabControl)
                                {
                                    TabControl tabC1 = (TabControl)c2;
                                    for (int j = 0; j < tabC1.TabPages.Count; j++)
                                    {
                                        index = 0;
                                        foreach (string uiText in gIO.uiName)
                                        {
                                            if (tabC1.TabPages[j].Text.Trim() == uiText)
                                            {
                                                tabC1.TabPages[j].Text = gIO.uiValue[index]; break;
                                            }
                                            index++;
                                        }
                                        foreach (Control c3 in tabC1.TabPages[j].Controls)
                                        {
                                            if (c3 is ComboBox)
                                            {
                                            }
                                            else if (c3 is TextBox)
                                            {
                                            }
                                            else if (c3 is NumericUpDown)
                                            {
                                            }
                                            else if (c3 is ListBox)
                                            {
                                            }
                                            else
                                            {
                                                index = 0;
                                                foreach (string uiText in gIO.uiName)
                                                {
                                                    if (c3.Text.Trim() == uiText)
                                                    {
                                                        c3.Text = gIO.uiValue[index]; break;
                                                    }
                                                    index++;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    index = 0;
                                    foreach (string uiText in gIO.uiName)
                                    {
                                        if (c2.Text.Trim() == uiText)
                                        {
                                            c2.Text = gIO.uiValue[index]; break;
                                        }
                                        index++;
                                    }
                                }
                            }
                        }
                    }
                    else if (control is ListBox)
                    {
                    }
                    else
                    {
                        index = 0;
                        foreach (string uiText in gIO.uiName)
                        {
                            if (control.Text.Trim() == uiText)
                            {
                                control.Text = gIO.uiValue[index]; break;
                            }
                            index++;
                        }
                    }
                }
            }
            catch (Exception except)
            {
                // The first exception stops the loop, so controls after it keep their old text and
                // font.
                EventCenter.Raise(except.Message, "Exception at LoadUILanguage");
            }
        }

        private void GetUIText()
        {
            string ctlName = string.Empty;
            string ctlText = string.Empty;
            try
            {
                foreach (Control control in this.Controls)
                {
                    if (control is ComboBox)
                    {
                    }
                    else if (control is TextBox)
                    {
                    }
                    else if (control is TabControl)
                    {
                        TabControl tabC = (TabControl)control;
                        for (int i = 0; i < tabC.TabPages.Count; i++)
                        {
                            // Tab pages are registered even with empty text, while other controls
                            // are registered only when their trimmed text is not empty.
                            ctlName = tabC.TabPages[i].Name.Trim();
                            ctlText = tabC.TabPages[i].Text.Trim();
                            Document.AddUITextToIO(ctlName, ctlText, gIO);
                            
                            foreach (Control c2 in tabC.TabPages[i].Controls)
                            {
                                if (c2 is ComboBox)
                                {
                                }
                                else if (c2 is TextBox)
                                {
                                }
                                else if (c2 is NumericUpDown)
                                {
                                }
                                else if (c2 is ListBox)
                                {
                                }
                                else if (c2 is TabControl)
                                {
                                    TabControl tabC1 = (TabControl)c2;
                                    for (int j = 0; j < tabC1.TabPages.Count; j++)
                                    {
                                        ctlName = tabC1.TabPages[j].Name.Trim();
                                        ctlText = tabC1.TabPages[j].Text.Trim();
                                        Document.AddUITextToIO(ctlName, ctlText, gIO);
                                        foreach (Control c3 in tabC1.TabPages[j].Controls)
                                        {
                                            if (c3 is ComboBox)
                                            {
                                            }
                                            else if (c3 is TextBox)
                                            {
                                            }
                                            else if (c3 is NumericUpDown)
                                            {
                                            }
                                            else if (c3 is ListBox)
                                            {
                                            }
                                            else
                                            {
                                                ctlName = c3.Name.Trim();
                                                ctlText = c3.Text.Trim();
                                                if (ctlText != "" && ctlText != null)
                                                {
                                                    Document.AddUITextToIO(ctlName, ctlText, gIO);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    ctlName = c2.Name.Trim();
                                    ctlText = c2.Text.Trim();
                                    if (ctlText != "" && ctlText != null)
                                    {
                                        Document.AddUITextToIO(ctlName, ctlText, gIO);
                                    }
                                }
                            }
                        }
                    }
                    else if (control is ListBox)
                    {
                    }
                    else
                    {
                        ctlName = control.Name.Trim();
                        ctlText = control.Text.Trim();
                        if (ctlText != "" && ctlText != null)
                        {
                            Document.AddUITextToIO(ctlName, ctlText, gIO);
                        }
                    }
                }
            }
            catch (Exception except)
            {
                // An exception stops the collection; the controls already passed stay registered.
                EventCenter.Raise(except.Message, "Exception at SaveUILanguage");
            }
        }

        private void frmCmpSearchMap_SizeChanged(object sender, EventArgs e)
        {
            // Same layout as in the Load handler: for a width of 1200, splitwidth is 450, both
            // panes get 435 and rhFile starts at 740, while the tree keeps its width.
            int splitwidth = (this.Width - 300) / 2;
            rhIO.Width = splitwidth - 15;
            rhFile.Width = rhIO.Width;
            rhFile.Left = rhIO.Left + rhIO.Width + 5;
            lbFile.Left = rhFile.Left; 
        }
    }
}
