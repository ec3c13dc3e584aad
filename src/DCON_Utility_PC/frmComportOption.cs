/*
 * Shows a dialog where the user picks a COM port and the set of baud rates, protocols, checksum
 * modes and frame formats to scan, and keeps those choices in that port's ClientPort.sOption. Load
 * fills the port combo from IOAPI.pacPortList and selects the entry whose portNum matches
 * ClientPool.GetLastPort, or the first entry. That selection fires the handler that finds or
 * creates the ClientPort and copies its options into the check boxes. Both buttons end by closing
 * the form, and FormClosing parses the port number, runs SaveOptions to copy the controls back,
 * persist them and add the port to ClientPool and lstPort, then closes the port. Captions are
 * first gathered into gIO by GetUIText and then replaced with translated text by LoadUIText, so
 * that order must hold.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using LANNOTRA;

namespace DCON_Utility_PC
{
    /// <summary>
    /// clientP exists only after a combo selection has been handled, and btnOK, SaveOptions and
    /// FormClosing all read it.
    /// </summary>
    public class frmComportOption : Form
    { 
        //********************************************************************
        private System.ComponentModel.IContainer components = null;

        private Button btnCancel;
        private ListBox lstPort;
        private Label label2;
        private ComboBox cboComport;
        private Button btnOK;
        private TabControl tabOption;
        private TabPage tbBaud;
        /// <summary>
        /// The number after baud is the baud code kept in sOption.baudrate and the index into the
        /// baudBoxes arrays; codes 3 to 10 cover the captions 1200 through 115200, and codes 0 to 2
        /// have no box.
        /// </summary>
        private CheckBox baud3;
        private CheckBox baud4;
        private CheckBox baud5;
        private CheckBox baud6;
        private CheckBox baud7;
        private CheckBox baud8;
        private CheckBox baud9;
        private CheckBox baud10;
        private TabPage tbProtocol;
        /// <summary>
        /// Protocol, checksum and format choices are independent check boxes, so any mix can be
        /// ticked; each box maps to its own sOption flag rather than to one selected value.
        /// </summary>
        private CheckBox ascii;
        private CheckBox rtu;
        private CheckBox dcon;
        private TabPage tbChecksum;
        private CheckBox check1;
        private CheckBox check0;
        private TabPage tbParity;
        private CheckBox o81;
        private CheckBox e81;
        private CheckBox n82;
        private CheckBox n81;
        private Label label1;
        /// <summary>
        /// txtStart and txtEnd are parsed with Convert.ToInt16 only for non-backplane ports, so
        /// non-numeric text or a value outside -32768 to 32767 throws in SaveOptions.
        /// </summary>
        private TextBox txtStart;
        private Label label3;
        private Label lbStart;
        private TextBox txtEnd;
        private CheckBox ckRUAddrMode;
        /// <summary>
        /// Timeout value shown next to the ms label; it is trimmed and parsed to Int16 in
        /// SaveOptions.
        /// </summary>
        private TextBox txtTimeout;
        private Label lbEnd;
        private CheckBox ckLoadIOConfig;

        /// <summary>
        /// Carries the module ID, the collected captions (uiName) and their translations (uiValue)
        /// shared by GetUIText and LoadUIText.
        /// </summary>
        private CIO gIO = new CIO();

        /// <summary>
        /// Set from the combo text during FormClosing; if that parse throws it keeps 1 or whatever
        /// value it last held.
        /// </summary>
        public Int16 activePort = 1;
        public frmComportOption()
        {
            // The ID is assigned before LoadToolINI receives gIO, and the same object is later
            // filled by GetUIText and LoadUIText.
            gIO.module.ID = "ComportOption";
            Document.LoadToolINI(ref gIO);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The default check states set here (9600 and 115200, DCON, checksum disabled, all four
        /// formats) last only until LoadClientOption overwrites them from sOption. btnOK and
        /// btnCancel carry DialogResult OK and No, and their handlers also call Close, so both
        /// paths run FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComportOption));
            this.btnCancel = new Button();
            this.lstPort = new ListBox();
            this.label2 = new Label();
            this.ckLoadIOConfig = new CheckBox();
            this.cboComport = new ComboBox();
            this.btnOK = new Button();
            this.tabOption = new TabControl();
            this.tbBaud = new TabPage();
            this.baud3 = new CheckBox();
            this.baud4 = new CheckBox();
            this.baud5 = new CheckBox();
            this.baud6 = new CheckBox();
            this.baud7 = new CheckBox();
            this.baud8 = new CheckBox();
            this.baud9 = new CheckBox();
            this.baud10 = new CheckBox();
            this.tbProtocol = new TabPage();
            this.ascii = new CheckBox();
            this.rtu = new CheckBox();
            this.dcon = new CheckBox();
            this.tbChecksum = new TabPage();
            this.check1 = new CheckBox();
            this.check0 = new CheckBox();
            this.tbParity = new TabPage();
            this.o81 = new CheckBox();
            this.e81 = new CheckBox();
            this.n82 = new CheckBox();
            this.n81 = new CheckBox();
            this.label1 = new Label();
            this.txtStart = new TextBox();
            this.label3 = new Label();
            this.lbStart = new Label();
            this.txtEnd = new TextBox();
            this.ckRUAddrMode = new CheckBox();
            this.txtTimeout = new TextBox();
            this.lbEnd = new Label();
            this.tabOption.SuspendLayout();
            this.tbBaud.SuspendLayout();
            this.tbProtocol.SuspendLayout();
            this.tbChecksum.SuspendLayout();
            this.tbParity.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.No;
            this.btnCancel.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancel.Location = new Point(289, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(139, 33);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "Exit";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lstPort
            // 
            this.lstPort.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lstPort.FormattingEnabled = true;
            this.lstPort.ItemHeight = 17;
            this.lstPort.Location = new Point(933, 34);
            this.lstPort.Name = "lstPort";
            this.lstPort.Size = new Size(132, 208);
            this.lstPort.TabIndex = 88;
            // 
            // label2
            // 
            this.label2.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(916, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(132, 22);
            this.label2.TabIndex = 93;
            this.label2.Text = "Search COM Port";
            // 
            // ckLoadIOConfig
            // 
            this.ckLoadIOConfig.AutoSize = true;
            this.ckLoadIOConfig.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ckLoadIOConfig.Location = new Point(7, 216);
            this.ckLoadIOConfig.Name = "ckLoadIOConfig";
            this.ckLoadIOConfig.Size = new Size(250, 21);
            this.ckLoadIOConfig.TabIndex = 108;
            this.ckLoadIOConfig.Text = "Search and Get I/O Configurations\r\n";
            this.ckLoadIOConfig.UseVisualStyleBackColor = true;
            // 
            // cboComport
            // 
            this.cboComport.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cboComport.Location = new Point(7, 8);
            this.cboComport.Name = "cboComport";
            this.cboComport.Size = new Size(200, 25);
            this.cboComport.TabIndex = 107;
            this.cboComport.SelectedIndexChanged += new EventHandler(this.cboComport_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnOK.Location = new Point(3, 245);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(173, 33);
            this.btnOK.TabIndex = 99;
            this.btnOK.Text = "Start Search";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // tabOption
            // 
            this.tabOption.Controls.Add(this.tbBaud);
            this.tabOption.Controls.Add(this.tbProtocol);
            this.tabOption.Controls.Add(this.tbChecksum);
            this.tabOption.Controls.Add(this.tbParity);
            this.tabOption.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tabOption.Location = new Point(3, 44);
            this.tabOption.Name = "tabOption";
            this.tabOption.SelectedIndex = 0;
            this.tabOption.Size = new Size(429, 142);
            this.tabOption.TabIndex = 97;
            // 
            // tbBaud
            // 
            this.tbBaud.Controls.Add(this.baud3);
            this.tbBaud.Controls.Add(this.baud4);
            this.tbBaud.Controls.Add(this.baud5);
            this.tbBaud.Controls.Add(this.baud6);
            this.tbBaud.Controls.Add(this.baud7);
            this.tbBaud.Controls.Add(this.baud8);
            this.tbBaud.Controls.Add(this.baud9);
            this.tbBaud.Controls.Add(this.baud10);
            this.tbBaud.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbBaud.Location = new Point(4, 26);
            this.tbBaud.Name = "tbBaud";
            this.tbBaud.Size = new Size(421, 112);
            this.tbBaud.TabIndex = 0;
            this.tbBaud.Text = "Baud Rate";
            this.tbBaud.UseVisualStyleBackColor = true;
            // 
            // baud3
            // 
            this.baud3.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.baud3.Location = new Point(310, 65);
            this.baud3.Name = "baud3";
            this.baud3.Size = new Size(80, 28);
            this.baud3.TabIndex = 34;
            this.baud3.Text = "1200";
            // 
            // baud4
            // 
            this.baud4.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.baud4.Location = new Point(217, 65);
            this.baud4.Name = "baud4";
            this.baud4.Size = new Size(80, 28);
            this.baud4.TabIndex = 33;
            this.baud4.Text = "2400";
            // 
            // baud5
            // 
            this.baud5.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.baud5.Location = new Point(120, 65);
            this.baud5.Name = "baud5";
            this.baud5.Size = new Size(80, 28);
            this.baud5.TabIndex = 32;
            this.baud5.Text = "4800";
            // 
            // baud6
            // 
            this.baud6.Checked = true;
            this.baud6.CheckState = CheckState.Checked;
            this.baud6.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.baud6.Location = new Point(25, 65);
            this.baud6.Name = "baud6";
            this.baud6.Size = new Size(89, 28);
            this.baud6.TabIndex = 31;
            this.baud6.Text = "9600";
            // 
            // baud7
            // 
            this.baud7.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.baud7.Location = new Point(310, 16);
            this.baud7.Name = "baud7";
            this.baud7.Size = new Size(80, 28);
            this.baud7.TabIndex = 30;
            this.baud7.Text = "19200";
            // 
            // baud8
            // 
            this.baud8.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.baud8.Location = new Point(217, 16);
            this.baud8.Name = "baud8";
            this.baud8.Size = new Size(80, 28);
            this.baud8.TabIndex = 29;
            this.baud8.Text = "38400";
            // 
            // baud9
            // 
            this.baud9.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.baud9.Location = new Point(120, 16);
            this.baud9.Name = "baud9";
            this.baud9.Size = new Size(80, 28);
            this.baud9.TabIndex = 28;
            this.baud9.Text = "57600";
            // 
            // baud10
            // 
            this.baud10.Checked = true;
            this.baud10.CheckState = CheckState.Checked;
            this.baud10.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.baud10.Location = new Point(25, 16);
            this.baud10.Name = "baud10";
            this.baud10.Size = new Size(89, 28);
            this.baud10.TabIndex = 27;
            this.baud10.Text = "115200";
            // 
            // tbProtocol
            // 
            this.tbProtocol.Controls.Add(this.ascii);
            this.tbProtocol.Controls.Add(this.rtu);
            this.tbProtocol.Controls.Add(this.dcon);
            this.tbProtocol.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbProtocol.Location = new Point(4, 29);
            this.tbProtocol.Name = "tbProtocol";
            this.tbProtocol.Size = new Size(421, 109);
            this.tbProtocol.TabIndex = 1;
            this.tbProtocol.Text = "Protocol";
            this.tbProtocol.UseVisualStyleBackColor = true;
            // 
            // ascii
            // 
            this.ascii.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ascii.Location = new Point(262, 28);
            this.ascii.Name = "ascii";
            this.ascii.Size = new Size(136, 28);
            this.ascii.TabIndex = 9;
            this.ascii.Text = "Modbus ASCII";
            // 
            // rtu
            // 
            this.rtu.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtu.Location = new Point(121, 28);
            this.rtu.Name = "rtu";
            this.rtu.Size = new Size(120, 28);
            this.rtu.TabIndex = 8;
            this.rtu.Text = "Modbus RTU";
            // 
            // dcon
            // 
            this.dcon.Checked = true;
            this.dcon.CheckState = CheckState.Checked;
            this.dcon.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dcon.Location = new Point(12, 28);
            this.dcon.Name = "dcon";
            this.dcon.Size = new Size(88, 28);
            this.dcon.TabIndex = 7;
            this.dcon.Text = "DCON";
            // 
            // tbChecksum
            // 
            this.tbChecksum.Controls.Add(this.check1);
            this.tbChecksum.Controls.Add(this.check0);
            this.tbChecksum.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbChecksum.Location = new Point(4, 29);
            this.tbChecksum.Name = "tbChecksum";
            this.tbChecksum.Size = new Size(421, 109);
            this.tbChecksum.TabIndex = 2;
            this.tbChecksum.Text = "Checksum";
            this.tbChecksum.UseVisualStyleBackColor = true;
            // 
            // check1
            // 
            this.check1.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.check1.Location = new Point(202, 33);
            this.check1.Name = "check1";
            this.check1.Size = new Size(180, 28);
            this.check1.TabIndex = 6;
            this.check1.Text = "Checksum Enabled";
            // 
            // check0
            // 
            this.check0.Checked = true;
            this.check0.CheckState = CheckState.Checked;
            this.check0.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.check0.Location = new Point(16, 33);
            this.check0.Name = "check0";
            this.check0.Size = new Size(180, 28);
            this.check0.TabIndex = 5;
            this.check0.Text = "Checksum Disabled";
            // 
            // tbParity
            // 
            this.tbParity.Controls.Add(this.o81);
            this.tbParity.Controls.Add(this.e81);
            this.tbParity.Controls.Add(this.n82);
            this.tbParity.Controls.Add(this.n81);
            this.tbParity.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbParity.Location = new Point(4, 29);
            this.tbParity.Name = "tbParity";
            this.tbParity.Size = new Size(421, 109);
            this.tbParity.TabIndex = 3;
            this.tbParity.Text = "Format";
            this.tbParity.UseVisualStyleBackColor = true;
            // 
            // o81
            // 
            this.o81.AutoSize = true;
            this.o81.Checked = true;
            this.o81.CheckState = CheckState.Checked;
            this.o81.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.o81.Location = new Point(314, 39);
            this.o81.Name = "o81";
            this.o81.Size = new Size(63, 21);
            this.o81.TabIndex = 24;
            this.o81.Text = "O,8,1";
            this.o81.UseVisualStyleBackColor = true;
            // 
            // e81
            // 
            this.e81.AutoSize = true;
            this.e81.Checked = true;
            this.e81.CheckState = CheckState.Checked;
            this.e81.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.e81.Location = new Point(202, 39);
            this.e81.Name = "e81";
            this.e81.Size = new Size(61, 21);
            this.e81.TabIndex = 23;
            this.e81.Text = "E,8,1";
            this.e81.UseVisualStyleBackColor = true;
            // 
            // n82
            // 
            this.n82.AutoSize = true;
            this.n82.Checked = true;
            this.n82.CheckState = CheckState.Checked;
            this.n82.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.n82.Location = new Point(110, 39);
            this.n82.Name = "n82";
            this.n82.Size = new Size(61, 21);
            this.n82.TabIndex = 22;
            this.n82.Text = "N,8,2";
            this.n82.UseVisualStyleBackColor = true;
            // 
            // n81
            // 
            this.n81.AutoSize = true;
            this.n81.Checked = true;
            this.n81.CheckState = CheckState.Checked;
            this.n81.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.n81.Location = new Point(12, 39);
            this.n81.Name = "n81";
            this.n81.Size = new Size(61, 21);
            this.n81.TabIndex = 21;
            this.n81.Text = "N,8,1";
            this.n81.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(394, 192);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 19);
            this.label1.TabIndex = 101;
            this.label1.Text = "ms";
            // 
            // txtStart
            // 
            this.txtStart.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtStart.Location = new Point(271, 8);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new Size(47, 25);
            this.txtStart.TabIndex = 102;
            this.txtStart.Text = "0";
            this.txtStart.TextAlign = HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(257, 192);
            this.label3.Name = "label3";
            this.label3.Size = new Size(79, 21);
            this.label3.TabIndex = 98;
            this.label3.Text = " Timeout";
            // 
            // lbStart
            // 
            this.lbStart.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbStart.Location = new Point(217, 14);
            this.lbStart.Name = "lbStart";
            this.lbStart.Size = new Size(56, 22);
            this.lbStart.TabIndex = 103;
            this.lbStart.Text = "Start ";
            // 
            // txtEnd
            // 
            this.txtEnd.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtEnd.Location = new Point(381, 10);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new Size(49, 25);
            this.txtEnd.TabIndex = 105;
            this.txtEnd.Text = "255";
            this.txtEnd.TextAlign = HorizontalAlignment.Center;
            // 
            // ckRUAddrMode
            // 
            this.ckRUAddrMode.AutoSize = true;
            this.ckRUAddrMode.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ckRUAddrMode.Location = new Point(7, 190);
            this.ckRUAddrMode.Name = "ckRUAddrMode";
            this.ckRUAddrMode.Size = new Size(215, 21);
            this.ckRUAddrMode.TabIndex = 104;
            this.ckRUAddrMode.Text = "Search RU-87PN Addr. Mode";
            this.ckRUAddrMode.UseVisualStyleBackColor = true;
            // 
            // txtTimeout
            // 
            this.txtTimeout.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtTimeout.Location = new Point(342, 188);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new Size(46, 25);
            this.txtTimeout.TabIndex = 100;
            this.txtTimeout.Text = "200";
            // 
            // lbEnd
            // 
            this.lbEnd.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbEnd.Location = new Point(327, 14);
            this.lbEnd.Name = "lbEnd";
            this.lbEnd.Size = new Size(47, 21);
            this.lbEnd.TabIndex = 106;
            this.lbEnd.Text = "End ";
            // 
            // frmComportOption
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(446, 301);
            this.Controls.Add(this.ckLoadIOConfig);
            this.Controls.Add(this.cboComport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabOption);
            this.Controls.Add(this.lstPort);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbEnd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.ckRUAddrMode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.lbStart);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmComportOption";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Comport Option";
            this.Load += new EventHandler(this.frmComportOption_Load);
            this.FormClosing += new FormClosingEventHandler(this.frmComportOption_FormClosing);
            this.tabOption.ResumeLayout(false);
            this.tbBaud.ResumeLayout(false);
            this.tbProtocol.ResumeLayout(false);
            this.tbChecksum.ResumeLayout(false);
            this.tbParity.ResumeLayout(false);
            this.tbParity.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmComportOption_Load(object sender, EventArgs e)
        {
            // LoadUIText walks only child controls, so this title is left as set here.
            this.Text = "COM Port Search Options";
            bool isExist = false;
            Int16 ptIndex = 1;

            // ptIndex starts at 1 and GetLastPort may replace it through the ref parameter.
            isExist = ClientPool.GetLastPort(ref ptIndex);

            int activeIndex = 0;

            // With no enumerated ports a lone COM1 entry is offered, so the selection handler
            // still gets a parseable COMn text.
            if (IOAPI.pacPortList.Count == 0)
            {
                cboComport.Items.Add("COM1");
                cboComport.SelectedIndex = 0;
            }
            else
            {
                int i = 0;
                foreach (pacCOM pac in IOAPI.pacPortList)
                {
                    // If several entries share the number the last one wins; with no match
                    // activeIndex stays 0 and the first entry is selected.
                    if (pac.portNum == ptIndex)
                        activeIndex = i;

                    // Backplane ports get a ":Backplane" suffix, which the selection handler
                    // detects by splitting on ':' and finding two parts.
                    if (pac.isBackplaneCOM)
                        cboComport.Items.Add(pac.portName + ":Backplane");
                    else
                        cboComport.Items.Add(pac.portName);

                    i++;
                }
                // Assigning SelectedIndex fires cboComport_SelectedIndexChanged, which sets
                // clientP and fills the option boxes; this is where clientP first gets a value.
                cboComport.SelectedIndex = activeIndex;
            }

            // SaveOptions appends the current port to lstPort only if its number is not already
            // listed here.
            if (ClientPool.clientList.Count > 0)
            {
                foreach(ClientPort client in ClientPool.clientList)
                {
                    lstPort.Items.Add("COM" + client.portNum.ToString());
                }
            }

            // GetUIText must run first because it records the designer captions, which LoadUIText
            // then replaces. Only when LangSaved is false is that recorded set written as the
            // English table.
            GetUIText();
            if (!gIO.LangSaved)
            {
                gIO.LangSaved = true;
                Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
            }

            LoadUIText();
         
        }

        /// <summary>
        /// The port whose options the controls show; replaced on each combo selection and used by
        /// OK, SaveOptions and FormClosing.
        /// </summary>
        ClientPort clientP;

        private void cboComport_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Other texts must start with three letters followed by a number, or Convert.ToInt16
            // throws.
            if (cboComport.SelectedIndex == -1 || cboComport.Text == "No available COM Port")
                return;

            string selText = cboComport.Text;
            string[] strAry = selText.Split(':');
            // Example: "COM12:Backplane" splits into "COM12" and "Backplane"; Substring(3) gives
            // "12", so portIndex is 12, and the two-part array marks a backplane port.
            Int16 portIndex = Convert.ToInt16(strAry[0].Substring(3));
            
            // A pooled ClientPort is reused so its stored options show; otherwise a new one is
            // made, and it joins the pool only in SaveOptions.
            clientP = ClientPool.GetClientPort(portIndex);

            if (clientP == null)
             clientP = new ClientPort(portIndex);
            
            if (strAry.Length == 2)
            {
                // The flag is only ever set to true here; a non-backplane selection leaves it as
                // the ClientPort already had it.
                clientP.backplaneCom = true;
                LoadClientOption(portIndex, true);
            }
            else
                LoadClientOption(portIndex, false);
        }

        private void LoadClientOption(Int16 portIndex, bool isBackplane)
        {
            // For backplane ports the baud, checksum, protocol, format and RU address boxes are
            // disabled; the start and end texts and ckLoadIOConfig stay enabled.
            bool isBaseOnWinPlatform = (!isBackplane);

            // While the port is open the controls are left unchanged.
            if (clientP.opened) return;
            try
            {
                txtStart.Text = clientP.sOption.startAddress.ToString();
                txtEnd.Text = clientP.sOption.endAddress.ToString();
                // Slots 0 to 2 are null so that baudBoxes[3] is baud3 and so on up to
                // baudBoxes[10].
                CheckBox[] baudBoxes = { null, null, null,
                                  this.baud3, this.baud4,
                                  this.baud5, this.baud6,
                                  this.baud7, this.baud8,
                                  this.baud9, this.baud10};   //baudrate IDs
                int i=0;

                txtTimeout.Text = clientP.sOption.useTimeout.ToString();

                // Clearing every box first means only codes present in sOption.baudrate end up
                // checked.
                for (i = 3; i <= 10; i++ )  //disable & uncheck all
                {
                    baudBoxes[i].Checked = false;
                    baudBoxes[i].Enabled = isBaseOnWinPlatform;
                }
                for (i = 0; i < clientP.sOption.baudrate.Count;i++ )  //change the baudrate scan set
                {
                    int index = clientP.sOption.baudrate[i];
                    // Codes below 3 are skipped because their slots are null; a code above 10
                    // throws IndexOutOfRangeException, which the catch below reports. Example:
                    // baudrate {10, 6} checks 115200 and 9600.
                    if (index >= 3)
                    {
                        baudBoxes[index].Checked = true;
                    }
                }

                this.check0.Checked = clientP.sOption.noChecksum;
                this.check0.Enabled = isBaseOnWinPlatform;
                this.check1.Checked = clientP.sOption.needChecksum;
                this.check1.Enabled = isBaseOnWinPlatform;
                this.dcon.Checked = clientP.sOption.useDCON;
                this.dcon.Enabled = isBaseOnWinPlatform;
                this.rtu.Checked = clientP.sOption.useRTU;
                this.rtu.Enabled = isBaseOnWinPlatform;
                this.ascii.Checked = clientP.sOption.useASCII;
                this.ascii.Enabled = isBaseOnWinPlatform;
                this.n81.Checked = clientP.sOption.useN81;
                this.n81.Enabled = isBaseOnWinPlatform;
                this.n82.Checked = clientP.sOption.useN82;
                this.n82.Enabled = isBaseOnWinPlatform;
                this.e81.Checked = clientP.sOption.useEven;
                this.e81.Enabled = isBaseOnWinPlatform;
                this.o81.Checked = clientP.sOption.useOdd;
                this.o81.Enabled = isBaseOnWinPlatform;
                this.ckRUAddrMode.Checked = clientP.sOption.needRUAddrMode;
                // ckLoadIOConfig is taken from sOption but left enabled for every port type.
                this.ckLoadIOConfig.Checked = clientP.sOption.needLoadIOConfig;
                this.ckRUAddrMode.Enabled = isBaseOnWinPlatform;
            }
            catch (Exception cExp)
            {
                // The error is stored on clientP and shown; the form stays open with the boxes
                // filled up to the step that threw.
                clientP.lastError = winPlatform.GetLastError();
                clientP.errStr = cExp.Message;
                string errMsg = String.Format("Exception when open COM{0} , ErrorCode = {1}",
                                                clientP.portNum, winPlatform.GetLastError());
                MessageBox.Show(cExp.Message, errMsg);
            }
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Open runs before FormClosing copies the controls into sOption through
                // SaveOptions.
                if (clientP.Open())
                {

                }
            }
            catch (Exception opExp)
            {
                // A throw from Open is recorded on clientP and shown, and the form still closes
                // below.
                clientP.lastError = winPlatform.GetLastError();
                clientP.errStr = opExp.Message;
                string errMsg = String.Format("Exception when open COM{0} , ErrorCode = {1}",
                                                clientP.portNum, winPlatform.GetLastError());
                MessageBox.Show(opExp.Message, errMsg);
            }
            // Close raises FormClosing, which saves the options and then closes clientP in its
            // finally block.
            this.Close();
        }

        private void SaveOptions()
        {
            // The same code-indexed array as in LoadClientOption, so box i writes baud code i.
            CheckBox[] baudBoxes = { null, null, null,
                                  this.baud3, this.baud4,
                                  this.baud5, this.baud6,
                                  this.baud7, this.baud8,
                                  this.baud9, this.baud10};
            // With no selection or the placeholder text, nothing is saved and lstPort is
            // untouched.
            if (cboComport.SelectedIndex == -1 || cboComport.Text == "No available COM Port")
            {
            }
            else
            {
                if (!clientP.backplaneCom)
                {
                    
                    string[] strAry = cboComport.Text.Split(':');
                    Int16 portIndex = Convert.ToInt16(strAry[0].Substring(3));   //Remove "COM"
                    
                    // Bad text throws FormatException or OverflowException here; FormClosing
                    // catches it, so the port is neither saved nor pooled.
                    clientP.sOption.startAddress = Convert.ToInt16(txtStart.Text);
                    clientP.sOption.endAddress = Convert.ToInt16(txtEnd.Text); 

                    // The list is rebuilt from the boxes, walking codes 10 down to 3, so it comes
                    // out in descending order: ticking 115200 and 9600 gives [10, 6].
                    clientP.sOption.baudrate.Clear();

                    for (int i = 10; i >= 3; i--)        //save and activate the scan range
                    {
                        if (baudBoxes[i].Checked)
                            clientP.sOption.baudrate.Add((Int16)i);
                    }

                    clientP.sOption.noChecksum = check0.Checked;
                    clientP.sOption.needChecksum = check1.Checked;
                    clientP.sOption.useDCON = dcon.Checked;
                    clientP.sOption.useRTU = rtu.Checked;
                    clientP.sOption.useASCII = ascii.Checked;
                    clientP.sOption.useN81 = n81.Checked;
                    clientP.sOption.useN82 = n82.Checked;
                    clientP.sOption.useEven = e81.Checked;
                    clientP.sOption.useOdd = o81.Checked;
                    clientP.sOption.needRUAddrMode = this.ckRUAddrMode.Checked;
                    clientP.sOption.needLoadIOConfig = this.ckLoadIOConfig.Checked;
                    // Trimmed first so surrounding spaces don't fail the conversion.
                    clientP.sOption.useTimeout = Convert.ToInt16(this.txtTimeout.Text.Trim());

                    // Called after every field is copied, so it persists the full set taken from
                    // the controls.
                    clientP.SaveSearchOption();                  
                }
                else  //Backplane Com
                {
                    // For backplane ports the address range comes from the platform, not the text
                    // boxes: the start is 0 or 1 by OSPlatform value, and any other value leaves
                    // the stored start as it was.
                    if (Utility.OSPlatform == 1|| Utility.OSPlatform ==5)  //OP_CE || Utility.OP_CF
                        clientP.sOption.startAddress = 0;
                    else if (Utility.OSPlatform == 2 || Utility.OSPlatform == 3 || Utility.OSPlatform == 4)   //OP_RTX , OP_QNX || Utility.OP_LINUX
                        clientP.sOption.startAddress = 1;

                    // The end address is the slot count, cast to short.
                    clientP.sOption.endAddress = (short)Platform.GetSlotCount();

                    clientP.sOption.baudrate.Clear();

                    for (int i = 10; i >= 3; i--)        //save and activate the scan range
                    {
                        if (baudBoxes[i].Checked)
                            clientP.sOption.baudrate.Add((Int16)i);
                    }

                    clientP.sOption.noChecksum = check0.Checked;
                    clientP.sOption.needChecksum = check1.Checked;
                    clientP.sOption.useDCON = dcon.Checked;
                    clientP.sOption.useRTU = rtu.Checked;
                    clientP.sOption.useASCII = ascii.Checked;
                    clientP.sOption.useN81 = n81.Checked;
                    clientP.sOption.useN82 = n82.Checked;
                    clientP.sOption.useEven = e81.Checked;
                    clientP.sOption.useOdd = o81.Checked;
                    clientP.sOption.needRUAddrMode = this.ckRUAddrMode.Checked;
                    clientP.sOption.needLoadIOConfig = this.ckLoadIOConfig.Checked;
                    clientP.sOption.useTimeout = Convert.ToInt16(this.txtTimeout.Text.Trim());

                    clientP.SaveSearchOption();

                }

                // Pooling happens on every save; the check below keeps lstPort from getting a
                // second entry with the same port number.
                ClientPool.AddClientPortToPool(clientP);
                bool isExist = false;
                // Each item is in COMn form, so Substring(3) after the split yields the number; an
                // item not in that form throws, and FormClosing catches it.
                foreach (string item in lstPort.Items)
                {
                    string[] strAry = item.Split(':');
                    int port  = Convert.ToInt16(strAry[0].Substring(3));

                    if (port == clientP.portNum)
                    {
                        isExist = true;
                        break;
                    }
                }

                if (!isExist)
                {
                    string strPortName = string.Empty;
                    // Backplane names drop the ":Backplane" suffix, so "COM2:Backplane" is listed
                    // as "COM2", matching the form Load uses.
                    if (clientP.backplaneCom)
                    {
                        string selText = cboComport.Text;
                        string[] strAry = selText.Split(':');
                         strPortName = strAry[0];
                    }
                    else
                        strPortName = cboComport.Text;

                    lstPort.Items.Add(strPortName);
                }
            }
        }

        /// <summary>
        /// The try block is empty, so Exit only closes the form; FormClosing still runs
        /// SaveOptions, so the current settings are saved on Exit as well.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (lstPort.Items.Count > 0)
            {
                try
                {
                }
                catch(Exception ee)
                {
                    Document.TLog("Test Exit", "Exit Exception " + ee.Message);
                }
            }

            this.Close();
        }

        /// <summary>
        /// Reloads system parameters and the translation table into gIO, then applies the
        /// configured font and translated captions down to controls on tab pages inside a tab page.
        /// </summary>
        private void LoadUIText()
        {
            Document.LoadSystemPara();
            FontStyle fstype = FontStyle.Regular;
            float fontSize = 10;
            Document.LoadUIText(ref gIO);

            try
            {
                foreach (Control conL in this.Controls)
                {
                    // fontStype 0 gives Regular and anything else Bold; fontType 0 gives Arial and
                    // anything else Tahoma. This reaches top-level controls only, including the
                    // input boxes skipped below, while tab-page children keep the fonts set in
                    // InitializeComponent.
                    if (Var.fontStype == 0)
                        fstype = FontStyle.Regular;
                    else
                        fstype = FontStyle.Bold;

                    fontSize = Var.fontSize;

                    if (Var.fontType == 0)
                        conL.Font = new System.Drawing.Font("Arial", fontSize, fstype);
                    else
                        conL.Font = new System.Drawing.Font("Tahoma", fontSize, fstype);

                    // Input boxes are skipped so their data text is never swapped for a
                    // translation.
                    if (conL is ComboBox)
                        continue;
                    else if (conL is TextBox)
                        continue;
                    else if (conL is RichTextBox)
                        continue;
                    else if (conL is TabControl)
                    {
                        TabControl conTab = (TabControl)conL;
                        for (int j = 0; j < conTab.TabPages.Count; j++)
                        {

                            int k = 0;
                            // uiName and uiValue are read as parallel lists: the position k of the
                            // first name equal to the trimmed caption picks the replacement. A
                            // uiValue shorter than uiName throws, which the catch below reports.
                            foreach (string itemS in gIO.uiName)
                            {
                                if (conTab.TabPages[j].Text.Trim() == itemS)
                                {
                                    conTab.TabPages[j].Text = gIO.uiValue[k];
                                    break;
                                }
                                k++;
                            }

                            foreach (Control child in conTab.TabPages[j].Controls)
                            {
                                if (child is ComboBox)
                                    continue;
                                else if (child is TextBox)
                                    continue;
                                else if (child is NumericUpDown)
                                    continue;
                                else if (child is ListBox)
                                    continue;
                                else if (child is TabControl)
                                {
                                    TabControl innerTab = (TabControl)child;
                                    for (int l = 0; l < innerTab.TabPages.Count; l++)
                                    {
                                        // k is reset before every lookup so each search counts
                                        // from the first entry.
                                        k = 0;
                                        foreach (string itemS in gIO.uiName)
                                        {
                                            if (innerTab.TabPages[l].Text.Trim() == itemS)
                                            {
                                                innerTab.TabPages[l].Text = gIO.uiValue[k];
                                                break;
                                            }
                                            k++;
                                        }

                                        foreach (Control child2 in innerTab.TabPages[l].Controls)
                                        {
                                            if (child2 is ComboBox)
                                                continue;
                                            else if (child2 is TextBox)
                                                continue;
                                            else if (child2 is NumericUpDown)
                                                continue;
                                            else if (child2 is ListBox)
                                                continue;

                                            k = 0;
                                            foreach (string itemS in gIO.uiName)
                                            {
                                                if (child2.Text.Trim() == itemS)
                                                {
                                                    child2.Text = gIO.uiValue[k];
                                                    break;
                                                }
                                                k++;
                                            }
                                        }


                                    }
                                }
                                else
                                {
                                    
                                    k = 0;
                                    foreach (string itemS in gIO.uiName)
                                    {
                                        if (child.Text.Trim() == itemS)
                                        {
                                            child.Text = gIO.uiValue[k];
                                            break;
                                        }
                                        k++;
                                    }
                                }
                            }

                        }
                    }
                    else if (conL is ListBox)
                        continue;
                    else
                    {
                        // Trimming matters for captions such as " Timeout", "Start " and the check
                        // box text ending in a line break, which match their table entries only
                        // once trimmed.
                        int k = 0;
                        foreach (string itemS in gIO.uiName)
                        {
                            if (conL.Text.Trim() == itemS)
                            {
                                conL.Text = gIO.uiValue[k];
                                break;
                            }
                            k++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the pass; controls already visited keep their new font and
                // caption.
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Records the name and trimmed caption of each caption-bearing control through
        /// Document.AddUITextToIO, walking the same tree and skipping the same input types as
        /// LoadUIText.
        /// </summary>
        private void GetUIText()
        {
            string ctrN = string.Empty;
            string ctrText = string.Empty;

            try
            {
                foreach (Control conL in this.Controls)
                {
                    if (conL is ComboBox)
                        continue;
                    else if (conL is TextBox)
                        continue;
                    else if (conL is RichTextBox)
                        continue;
                    else if (conL is TabControl)
                    {
                        TabControl conTab = (TabControl)conL;
                        for (int j = 0; j < conTab.TabPages.Count; j++)
                        {
                            // Tab page captions are recorded even when empty; other controls only
                            // when their text is non-empty.
                            ctrN = conTab.TabPages[j].Name.Trim();
                            ctrText = conTab.TabPages[j].Text.Trim();
                            Document.AddUITextToIO(ctrN, ctrText, gIO);

                            foreach (Control child in conTab.TabPages[j].Controls)
                            {
                                if (child is ComboBox)
                                    continue;
                                else if (child is TextBox)
                                    continue;
                                else if (child is NumericUpDown)
                                    continue;
                                else if (child is ListBox)
                                    continue;
                                else if (child is TabControl)
                                {
                                    TabControl innerTab = (TabControl)child;
                                    for (int l = 0; l < innerTab.TabPages.Count; l++)
                                    {
                                        ctrN = innerTab.TabPages[l].Name.Trim();
                                        ctrText = innerTab.TabPages[l].Text.Trim();
                                        Document.AddUITextToIO(ctrN, ctrText, gIO);

                                        foreach (Control child2 in innerTab.TabPages[l].Controls)
                                        {
                                            if (child2 is ComboBox)
                                                continue;
                                            else if (child2 is TextBox)
                                                continue;
                                            else if (child2 is NumericUpDown)
                                                continue;
                                            else if (child2 is ListBox)
                                                continue;


                                            ctrN = child2.Name.Trim();
                                            ctrText = child2.Text.Trim();
                                            if (ctrText != "" && ctrText != null)
                                            {
                                                Document.AddUITextToIO(ctrN, ctrText, gIO);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    ctrN = child.Name.Trim();
                                    ctrText = child.Text.Trim();
                                    if (ctrText != "" && ctrText != null)
                                    {
                                        Document.AddUITextToIO(ctrN, ctrText, gIO);
                                    }
                                }
                            }
                        }
                    }
                    else if (conL is ListBox)
                        continue;
                    else
                    {
                        ctrN = conL.Name.Trim();
                        ctrText = conL.Text.Trim();
                        if (ctrText != "" && ctrText != null)
                        {
                            Document.AddUITextToIO(ctrN, ctrText, gIO);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The walk stops at the failing control, so later controls are not recorded.
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        /// <summary>
        /// Runs on every close. A failure in any step is logged and the remaining steps are
        /// skipped, but the port is closed all the same. The close is not cancelled, so the dialog
        /// still shuts.
        /// </summary>
        private void frmComportOption_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // activePort is parsed first, so an unparseable combo text skips SaveOptions
                // through the catch.
                string selText = cboComport.Text;
                string[] strAry = selText.Split(':');
                activePort = Convert.ToInt16(strAry[0].Substring(3));

                // Both buttons reach this call, so the edited options are persisted on every close
                // that gets past the parse.
                SaveOptions();
            }
            catch (Exception ee)
            {
                Document.TLog("Test Exit", "Exit Exception " + ee.Message);
            }
            finally
            {
                // Clearing opened lets a later selection of this pooled port pass the opened check
                // in LoadClientOption and load its options again.
                clientP.Close();
                clientP.opened = false;
            }
        }
    }
}
