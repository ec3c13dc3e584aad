/*
 * A dialog either takes a new project comment or shows comments read back from a file. The
 * constructor's mode flag picks the path: false keeps enterStr as a version string, and true keeps
 * it as a file path along with pwd. After InitializeComponent builds the controls, GetUIText
 * records each control's name and text into gIO. LoadUIText then applies the configured font and
 * swaps matching control texts for the values gIO holds. On Load the text box is prefilled with a
 * header or filled with file contents, and OK splits the text box into lines in saveDescr for the
 * caller to read after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DCON_Utility_PC
{
    public partial class frmDesc : Form
    {
        /// <summary>
        /// These four fields are static, so their values are shared by every frmDesc and persist
        /// from one dialog to the next; each constructor call sets loadMode and only the other
        /// fields its mode uses.
        /// </summary>
        private static bool loadMode = false;
        private static String password = String.Empty;
        private static String VerStr = String.Empty;
        /// <summary>
        /// Filled only by btnSaveAs_Click with one entry per text box line and no line break
        /// characters; it stays empty when the dialog is cancelled.
        /// </summary>
        public List<String> saveDescr = new List<String>();
        private static String filePath = String.Empty;

        /// <summary>
        /// With mode false, enterStr is the version written into the header and pwd is ignored.
        /// With mode true, enterStr is the comment file to read and pwd is the decryption key,
        /// where an empty pwd means the lines are plain text.
        /// </summary>
        public frmDesc(String enterStr, bool mode, String pwd)
        {
            // gIO must exist before GetUIText and LoadUIText run, since both pass it to
            // LANNOTRA.Document calls.
            gIO = new LANNOTRA.CIO();
            
            if (!mode)
            {
                VerStr = enterStr;
            }
            else
            {
                password = pwd;
                filePath = enterStr;
            }
            
            loadMode = mode;
            
            // GetUIText has to run after InitializeComponent so the controls exist, and before
            // LoadUIText so that it records the designer's original texts rather than translated
            // ones.
            InitializeComponent();
            GetUIText();

            LoadUIText();

        }

        /// <summary>
        /// Runs when the form is first shown, after the constructor, so the static mode fields
        /// already hold this dialog's values.
        /// </summary>
        private void frmDesc_Load(object sender, EventArgs e)
        {
            if (!loadMode)
            {
                this.Text = "Add some comments to project ";
                // The designer leaves the text box empty, so these three appends yield "Version =
                // ...", the current short date and a "Description = " line for the user to
                // complete.
                txtComment.Text += "Version = " + VerStr + "\r\n";
                txtComment.Text += "Date Time = " + DateTime.Now.ToShortDateString() + "\r\n";
                txtComment.Text += "Description = ";
            }
            else
            {
                this.Text = "Loaded comments from project";
                // When the file does not exist, the dialog opens with an empty text box.
                if (LANNOTRA.FileUtil.IsFileExist(filePath))
                {
                    // Encoding.Default is the system ANSI code page, so a file written under
                    // another code page can read back with wrong characters.
                    // The using block closes the file also when Decrypt or ReadLine throws.
                    using (StreamReader sr = new StreamReader(filePath, Encoding.Default))
                    while (!sr.EndOfStream)
                    {
                        String tmpStr = sr.ReadLine();
                        // A "[COMMENT]" line is skipped, and "[END]" stops reading. Every other
                        // line is appended with a CRLF, including any line that comes before
                        // "[COMMENT]".
                        if (tmpStr == "[COMMENT]" || tmpStr == "[END]")
                        {
                            if (tmpStr == "[END]") break;
                        }
                        else
                        {
                            // Comparing with string.Empty picks plain-text reading when no
                            // password was given to the constructor.
                            if (password == string.Empty)
                            {
                                txtComment.Text += tmpStr + "\r\n";
                            }
                            else
                            {
                                // Each line is decrypted on its own, so the file must hold one
                                // separately encrypted value per line.
                                txtComment.Text += LANNOTRA.winPlatform.Decrypt(password, tmpStr) + "\r\n";
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Applies the configured font to each top-level control and replaces control captions with
        /// values found in gIO. A caption is replaced when its trimmed text equals an entry of
        /// gIO.uiName, and the new text is taken from gIO.uiValue at the same index.
        /// </summary>
        private void LoadUIText()
        {

            // Runs before the loop, which reads the font settings from LANNOTRA.Var.
            LANNOTRA.Document.LoadSystemPara();
            FontStyle fontStyle = FontStyle.Regular;
            // These are only starting values; both are overwritten from LANNOTRA.Var before each
            // use.
            Single fSize = 10;
            int tmpCounter = 0;
            LANNOTRA.Document.LoadUIText(ref gIO);

            try
            {
                //---- Main Form
                foreach (System.Windows.Forms.Control item in this.Controls)
                {
                    // A fontStype of 0 gives Regular and any other value gives Bold; a fontType of
                    // 0 gives Arial and any other value gives Tahoma. Only direct children of the
                    // form get the new font, so this overrides the designer fonts of both buttons
                    // and the text box.
                    if (LANNOTRA.Var.fontStype == 0) fontStyle = FontStyle.Regular; else fontStyle = FontStyle.Bold;
                    fSize = LANNOTRA.Var.fontSize;

                    if (LANNOTRA.Var.fontType == 0)
                    {
                        item.Font = new System.Drawing.Font("Arial", fSize, fontStyle);
                    }
                    else
                    {
                        item.Font = new System.Drawing.Font("Tahoma", fSize, fontStyle);
                    }

                    // Combo boxes, text boxes and list boxes are left out of caption replacement,
                    // so user-entered content such as the comment text is never matched against
                    // gIO.
                    if (item is System.Windows.Forms.ComboBox)
                    {

                    }
                    else if (item is System.Windows.Forms.TextBox)
                    {

                    }
                    else if (item is System.Windows.Forms.TabControl)
                    {
                        //----- TAB control
                        System.Windows.Forms.TabControl tmpTabCtrl = (System.Windows.Forms.TabControl)item;
                        // Tab controls are searched two levels deep. Their pages' captions are
                        // translated, and so are the captions of the pages' non-input children and
                        // of one level of nested tab pages.
                        for (int tabIndex = 0; tabIndex < tmpTabCtrl.TabPages.Count; tabIndex++)
                        {
                            tmpCounter = 0;
                            // This is a linear search where tmpCounter follows the position in
                            // uiName. The first key that matches wins, and the break leaves the
                            // rest of the list unchecked. tmpCounter is reset before each search
                            // so the index always starts at 0.
                            foreach (string keyStr in gIO.uiName)
                            {
                                String tmpStr = keyStr;
                                if (tmpTabCtrl.TabPages[tabIndex].Text.Trim() == tmpStr)
                                {
                                    tmpTabCtrl.TabPages[tabIndex].Text = gIO.uiValue[tmpCounter];
                                    break;
                                }
                                tmpCounter++;
                            }
                            //-----TabPages[tabIndex]
                            foreach (System.Windows.Forms.Control ctrl in tmpTabCtrl.TabPages[tabIndex].Controls)
                            {
                                if (ctrl is System.Windows.Forms.ComboBox)
                                {
                                }
                                else if (ctrl is System.Windows.Forms.TextBox)
                                {
                                }
                                else if (ctrl is System.Windows.Forms.NumericUpDown)
                                {
                                }
                                else if (ctrl is System.Windows.Forms.ListBox)
                                {
                                }
                                else if (ctrl is System.Windows.Forms.TabControl)
                                {
                                    //----- TAB control
                                    System.Windows.Forms.TabControl tmpSubTabCtrl = (System.Windows.Forms.TabControl)ctrl;
                                    for (int subtabIndex = 0; subtabIndex < tmpSubTabCtrl.TabPages.Count; subtabIndex++)
                                    {
                                        tmpCounter = 0;
                                        foreach (string keyStr in gIO.uiName)
                                        {
                                            String tmpStr = keyStr;
                                            if (tmpSubTabCtrl.TabPages[subtabIndex].Text.Trim() == tmpStr)
                                            {
                                                tmpSubTabCtrl.TabPages[subtabIndex].Text = gIO.uiValue[tmpCounter];
                                                break;
                                            }
                                            tmpCounter++;
                                        }

                                        foreach (System.Windows.Forms.Control ctrlSub in tmpSubTabCtrl.TabPages[subtabIndex].Controls)
                                        {
                                            if (ctrlSub is System.Windows.Forms.ComboBox)
                                            {
                                            }
                                            else if (ctrlSub is System.Windows.Forms.TextBox)
                                            {
                                            }
                                            else if (ctrlSub is System.Windows.Forms.NumericUpDown)
                                            {
                                            }
                                            else if (ctrlSub is System.Windows.Forms.ListBox)
                                            {
                                            }
                                            else
                                            {
                                                tmpCounter = 0;
                                                foreach (string keyStr in gIO.uiName)
                                                {
                                                    String tmpStr = keyStr;
                                                    if (ctrlSub.Text.Trim() == tmpStr)
                                                    {
                                                        ctrlSub.Text = gIO.uiValue[tmpCounter];
                                                        break;
                                                    }
                                                    tmpCounter++;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    tmpCounter = 0;
                                    foreach (string keyStr in gIO.uiName)
                                    {
                                        String tmpStr = keyStr;
                                        if (ctrl.Text.Trim() == tmpStr)
                                        {
                                            ctrl.Text = gIO.uiValue[tmpCounter];
                                            break;
                                        }
                                        tmpCounter++;
                                    }
                                }
                            }
                        }
                    }
                    else if (item is System.Windows.Forms.ListBox)
                    {

                    }
                    else
                    {
                        // Here the two buttons land in this branch. For example, if uiName held
                        // "OK" at position 2, btnSaveAs would get uiValue[2] as its caption. The
                        // match is on the control's text, not its name.
                        tmpCounter = 0;
                        foreach (string keyStr in gIO.uiName)
                        {
                            String tmpStr = keyStr; ;
                            if (item.Text.Trim() == tmpStr)
                            {
                                item.Text = gIO.uiValue[tmpCounter];
                                break;
                            }
                            tmpCounter++;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception ends the whole pass, so controls after the failing one keep their
                // untranslated captions and fonts. The message goes to LANNOTRA.EventCenter
                // instead of being thrown.
                LANNOTRA.EventCenter.Raise(exp.Message, "Exception at LoadUILanguage");
            }
        }
        /// <summary>
        /// Registers the name and trimmed caption of each non-input control with gIO through
        /// AddUITextToIO. The traversal has the same shape as LoadUIText: top-level controls, tab
        /// pages, and one level of nested tab pages. Ordinary controls whose caption is empty are
        /// skipped, while tab pages are recorded even when their text is empty.
        /// </summary>
        private void GetUIText()
        {
            String controlName = String.Empty;
            String controlText = String.Empty;

            try
            {
                //---- Main Form
                foreach (System.Windows.Forms.Control item in this.Controls)
                {
                    if (item is System.Windows.Forms.ComboBox)
                    {

                    }
                    else if (item is System.Windows.Forms.TextBox)
                    {

                    }
                    else if (item is System.Windows.Forms.TabControl)
                    {
                        //----- TAB control
                        System.Windows.Forms.TabControl tmpTabCtrl = (System.Windows.Forms.TabControl)item;
                        for (int tabIndex = 0; tabIndex < tmpTabCtrl.TabPages.Count; tabIndex++)
                        {
                            controlName = tmpTabCtrl.TabPages[tabIndex].Name.Trim();
                            controlText = tmpTabCtrl.TabPages[tabIndex].Text.Trim();
                            LANNOTRA.Document.AddUITextToIO(controlName, controlText, gIO);
                            //-----TabPages[tabIndex]
                            foreach (System.Windows.Forms.Control ctrl in tmpTabCtrl.TabPages[tabIndex].Controls)
                            {
                                if (ctrl is System.Windows.Forms.ComboBox)
                                {

                                }
                                else if (ctrl is System.Windows.Forms.TextBox)
                                {

                                }
                                else if (ctrl is System.Windows.Forms.NumericUpDown)
                                {

                                }
                                else if (ctrl is System.Windows.Forms.ListBox)
                                {

                                }
                                else if (ctrl is System.Windows.Forms.TabControl)
                                {
                                    //-----ctrl is SubTabControl
                                    System.Windows.Forms.TabControl tmpSubTabCtrl = (System.Windows.Forms.TabControl)ctrl;
                                    for (int subTabControlIndex = 0; subTabControlIndex < tmpSubTabCtrl.TabPages.Count; subTabControlIndex++)
                                    {
                                        controlName = tmpSubTabCtrl.TabPages[subTabControlIndex].Name.Trim();
                                        controlText = tmpSubTabCtrl.TabPages[subTabControlIndex].Text.Trim();
                                        LANNOTRA.Document.AddUITextToIO(controlName, controlText, gIO);
                                        //-----subctrl.subTabPages[subTabControlIndex]
                                        foreach (System.Windows.Forms.Control subctrl in tmpSubTabCtrl.TabPages[subTabControlIndex].Controls)
                                        {
                                            if (subctrl is System.Windows.Forms.ComboBox)
                                            {

                                            }
                                            else if (subctrl is System.Windows.Forms.TextBox)
                                            {
                                            }
                                            else if (subctrl is System.Windows.Forms.NumericUpDown)
                                            {

                                            }
                                            else if (subctrl is System.Windows.Forms.ListBox)
                                            {

                                            }
                                            else
                                            {
                                                controlName = subctrl.Name.Trim();
                                                controlText = subctrl.Text.Trim();
                                                if (controlText != String.Empty && controlText != null)
                                                {
                                                    LANNOTRA.Document.AddUITextToIO(controlName, controlText, gIO);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    controlName = ctrl.Name.Trim();
                                    controlText = ctrl.Text.Trim();
                                    if (controlText != String.Empty && controlText != null)
                                    {
                                        LANNOTRA.Document.AddUITextToIO(controlName, controlText, gIO);
                                    }
                                }
                            }
                        }
                    }
                    else if (item is System.Windows.Forms.ListBox)
                    {

                    }
                    else
                    {
                        controlName = item.Name.Trim();
                        controlText = item.Text.Trim();
                        if (controlText != String.Empty && controlText != null)
                        {
                            LANNOTRA.Document.AddUITextToIO(controlName, controlText, gIO);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are reported through LANNOTRA.EventCenter under the "SaveUILanguage"
                // label, and any controls not yet visited are not recorded.
                LANNOTRA.EventCenter.Raise(exp.Message, "Exception at SaveUILanguage");
            }
        }
        /// <summary>
        /// Splitting on '\n' and then trimming '\r' turns "a\r\nb" into "a" and "b". When the text
        /// ends with "\r\n", the split leaves an empty last element, and it is added as an empty
        /// entry. Because the button's DialogResult is OK, ShowDialog returns OK to the caller.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            // LANNOTRA.OffLineIO.INIComment is emptied here, and the new lines go into saveDescr
            // rather than into that collection.
            LANNOTRA.OffLineIO.INIComment.Clear();
            String tmpTxt = txtComment.Text;
            String[] tmpLines;
            tmpLines = tmpTxt.Split('\n');
            if (tmpLines.Length > 0)
            {
                for (int i = 0; i < tmpLines.Length; i++)
                {
                    saveDescr.Add(tmpLines[i].Trim('\r'));
                }
            }
            this.Close();
        }

        /// <summary>
        /// The button's DialogResult is Cancel, and saveDescr stays untouched, so the caller gets
        /// no lines.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtComment_TextChanged(object sender, EventArgs e)
        {

        }

    }
}
