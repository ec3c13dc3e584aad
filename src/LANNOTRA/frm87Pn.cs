/*
 * Shows a modal dialog that builds an offline setup for one chosen 87P-series model and passes it
 * to a loaded I/O library. The constructor fills the shared gIO before the controls exist. On
 * Load, GetUIText records each control's designer text by name into gIO, and that list is saved
 * once as English. LoadUIText then swaps in matching translated text and the configured font.
 * btnOK_Click builds a separate CIO from the combo selections, loads the module INI and library
 * DLL with it, and closes. The two SelectedIndexChanged handlers keep the address-mode row and the
 * default address in step with the selected model and mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;


namespace LANNOTRA
{
    public partial class frm87Pn : Form
    {
        /// <summary>
        /// Shared by the constructor, GetUIText and LoadUIText; its uiName and uiValue lists are
        /// parallel, so the same index links an original text to its replacement. btnOK_Click does
        /// not use it.
        /// </summary>
        CIO gIO = new CIO();
        public frm87Pn()
        {
            // Set before the ref call so that Document.LoadToolINI receives an object that already
            // carries this ID.
            gIO.module.ID = "87PN";
            Document.LoadToolINI(ref gIO);
            InitializeComponent();
        }

        private void frm87Pn_Load(object sender, EventArgs e)
        {
            // Must run before LoadUIText, because LoadUIText finds controls by their current text
            // and can only match the untranslated designer strings collected here. The flag is set
            // before saving, so the English list is written only the first time.
            GetUIText();
            if (!gIO.LangSaved)
            {
                gIO.LangSaved = true;
                LANNOTRA.Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
            }
            LoadUIText();

            // Index 2 is "RU-87P4", and setting it fires cboID_SelectedIndexChanged, which shows
            // the address-mode row. Address items are "1".."255", so index k shows k+1. cboAddr is
            // set last because its handler may select cboAddress index 128, which needs the list
            // to be filled already.
            cboID.SelectedIndex = 2;
            for (int i = 1; i < 256; i++)
                cboAddress.Items.Add(i.ToString());
            cboAddress.SelectedIndex = 0;
            cboChecksum.SelectedIndex = 0;
            cboBaudrate.SelectedIndex = 0;
            cboAddr.SelectedIndex = 0;
        }

        /// <summary>
        /// For every top-level control it sets the font, then replaces the text if the trimmed text
        /// equals an entry in gIO.uiName. The search is linear, and the first match wins. Text with
        /// no match is left as it is.
        /// </summary>
        void LoadUIText()
        {
            Document.LoadSystemPara();

            FontStyle fontStype = FontStyle.Regular;
            float fontSize = 10.0f;
            int i = 0;
            Document.LoadUIText(ref gIO);
            try
            {
                foreach (Control ctl in this.Controls)
                {
                    // For example, Var.fontType=1, Var.fontStype=0 and Var.fontSize=10 give a
                    // regular 10-point Tahoma font. Any non-zero style gives bold, and any
                    // non-zero type gives Tahoma.
                    if (Var.fontStype == 0)
                        fontStype = FontStyle.Regular;
                    else
                        fontStype = FontStyle.Bold;
                    fontSize = Var.fontSize;
                    if (Var.fontType == 0)
                    {
                        ctl.Font = new Font("Arial", fontSize, fontStype);
                    }
                    else
                    {
                        ctl.Font = new Font("Tahoma", fontSize, fontStype);
                    }

                    // Fonts are assigned before this check, so combo, text, rich-text and list
                    // boxes get the font but keep their Text, which holds the selection or data
                    // rather than a caption.
                    if (ctl is ComboBox) continue;
                    else if (ctl is TextBox) continue;
                    else if (ctl is RichTextBox) continue;
                    else if (ctl is TabControl)
                    {
                        // Renames each tab page title, then its controls. Tab controls nested up
                        // to two levels are handled. At the inner levels NumericUpDown and ListBox
                        // are skipped as well.
                        TabControl tabCtl = (TabControl)ctl;
                        for (int tap = 0; tap < tabCtl.TabPages.Count; tap++)
                        {
                            // Resets the counter before each search, because it is the index used
                            // to read the matching entry in gIO.uiValue.
                            i = 0;
                            foreach (string s in gIO.uiName)
                            {
                                if (tabCtl.TabPages[tap].Text.Trim() == s)
                                {
                                    tabCtl.TabPages[tap].Text = gIO.uiValue[i];
                                    break;
                                }
                                i++;
                            }
                            foreach (Control ctl2 in tabCtl.TabPages[tap].Controls)
                            {
                                if (ctl2 is ComboBox) continue;
                                else if (ctl2 is TextBox) continue;
                                else if (ctl2 is NumericUpDown) continue;
                                else if (ctl2 is ListBox) continue;
                                else if (ctl2 is TabControl)
                                {
                                    TabControl tabCtl2 = (TabControl)ctl2;
                                    for (int tap2 = 0; tap2 < tabCtl2.TabPages.Count; tap2++)
                                    {
                                        i = 0;
                                        foreach (string s in gIO.uiName)
                                        {
                                            if (tabCtl2.TabPages[tap2].Text.Trim() == s)
                                            {
                                                tabCtl2.TabPages[tap2].Text = gIO.uiValue[i];
                                                break;
                                            }
                                            i++;
                                        }
                                        foreach (Control ctl3 in tabCtl2.TabPages[tap2].Controls)
                                        {
                                            if (ctl3 is ComboBox) continue;
                                            else if (ctl3 is TextBox) continue;
                                            else if (ctl3 is NumericUpDown) continue;
                                            else if (ctl3 is ListBox) continue;
                                            else
                                            {
                                                i = 0;
                                                foreach (string s in gIO.uiName)
                                                {
                                                    if (ctl3.Text.Trim() == s)
                                                    {
                                                        ctl3.Text = gIO.uiValue[i];
                                                        break;
                                                    }
                                                    i++;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    i = 0;
                                    foreach (string s in gIO.uiName)
                                    {
                                        if (ctl2.Text.Trim() == s)
                                        {
                                            ctl2.Text = gIO.uiValue[i];
                                            break;
                                        }
                                        i++;
                                    }
                                }
                            }
                        }
                    }
                    else if (ctl is ListBox) continue;
                    else
                    {
                        i = 0;
                        foreach (string s in gIO.uiName)
                        {
                            if (ctl.Text.Trim() == s)
                            {
                                ctl.Text = gIO.uiValue[i];
                                break;
                            }
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the whole loop, so controls not yet visited keep their
                // original text. The message is reported through EventCenter.Raise.
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Walks the same control shape as LoadUIText and passes each control's Name with its
        /// trimmed Text to Document.AddUITextToIO. Empty texts are skipped, but tab page titles are
        /// always added.
        /// </summary>
        void GetUIText()
        {
            string name = string.Empty;
            string text = string.Empty;
            try
            {
                foreach (Control ctl in this.Controls)
                {
                    if (ctl is ComboBox) continue;
                    else if (ctl is TextBox) continue;
                    else if (ctl is RichTextBox) continue;
                    else if (ctl is TabControl)
                    {
                        TabControl tabCtl = (TabControl)ctl;
                        for (int tap = 0; tap < tabCtl.TabPages.Count; tap++)
                        {
                            name = tabCtl.TabPages[tap].Name.Trim();
                            text = tabCtl.TabPages[tap].Text.Trim();
                            Document.AddUITextToIO(name, text, gIO);
                            foreach (Control ctl2 in tabCtl.TabPages[tap].Controls)
                            {
                                if (ctl2 is ComboBox) continue;
                                else if (ctl2 is TextBox) continue;
                                else if (ctl2 is NumericUpDown) continue;
                                else if (ctl2 is ListBox) continue;
                                else if (ctl2 is TabControl)
                                {
                                    TabControl tabCtl2 = (TabControl)ctl2;
                                    for (int tap2 = 0; tap2 < tabCtl2.TabPages.Count; tap2++)
                                    {
                                        name = tabCtl2.TabPages[tap2].Name.Trim();
                                        text = tabCtl2.TabPages[tap2].Text.Trim();
                                        Document.AddUITextToIO(name, text, gIO);
                                        foreach (Control ctl3 in tabCtl2.TabPages[tap2].Controls)
                                        {
                                            if (ctl3 is ComboBox) continue;
                                            else if (ctl3 is TextBox) continue;
                                            else if (ctl3 is NumericUpDown) continue;
                                            else if (ctl3 is ListBox) continue;
                                            else
                                            {
                                                name = ctl3.Name.Trim();
                                                text = ctl3.Text.Trim();
                                                if ((text != "") && (text != null))
                                                {
                                                    Document.AddUITextToIO(name, text, gIO);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    name = ctl2.Name.Trim();
                                    text = ctl2.Text.Trim();
                                    if ((text != "") && (text != null))
                                    {
                                        Document.AddUITextToIO(name, text, gIO);
                                    }
                                }
                            }
                        }
                    }
                    else if (ctl is ListBox) continue;
                    else
                    {
                        name = ctl.Name.Trim();
                        text = ctl.Text.Trim();
                        if ((text != "") && (text != null))
                        {
                            Document.AddUITextToIO(name, text, gIO);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the walk early, so the collected list may be partial.
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        /// <summary>
        /// Builds a new CIO from the selections rather than changing gIO.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CIO tmpIO = new CIO();

            tmpIO.isOffline = true;
            tmpIO.module.ID = cboID.Text;
            tmpIO.module.Firmware = "A0.00";
            // Address index 0 gives 1, and index 128 gives 129.
            tmpIO.netAddress = (short)(cboAddress.SelectedIndex + 1);
            // Checksum index 0 ("Disable") gives 0, and index 1 ("Enable") gives 1.
            tmpIO.useChecksum = (short)cboChecksum.SelectedIndex;
            // The list runs from 115200 down to 1200, so index 0 gives the BAUDRATE_115200 value
            // and index 4 ("9600") gives that value minus 4. The mapping holds only if
            // BaudrateIndex places each lower rate one below the previous one, in the list's
            // order.
            tmpIO.useBaudrate = (short)((int)BaudrateIndex.BAUDRATE_115200 - cboBaudrate.SelectedIndex);

            tmpIO.module.moduleType = -1;
            tmpIO.module.ru87K = true;
            tmpIO.module.autoConfig = true;
            // The slot count is read from the ID text. For "RU-87P4", Split('-') gives "87P4", and
            // the character at offset 3 is "4", so slotCount becomes 4. "USB-87P8" gives 8. The
            // text must have a dash and at least four characters after it.
            string s = tmpIO.module.ID;
            string[] sArr = s.Split('-');
            short n = Convert.ToInt16(sArr[1].Substring(3, 1));
            tmpIO.module.slotCount = n;
            tmpIO.useDataBit = (short)DataBit.EightDataBit;
            tmpIO.useParity = (short)Parity.NoParity;
            tmpIO.useStopBit = (short)StopBit.OneStopBit;
            // The combo's index is read even when the row is hidden for USB or ET models. It then
            // holds whatever was last selected, which is OFF by default.
            if (cboAddr.SelectedIndex == 0)
                tmpIO.ruAddrMode = false;
            else
                tmpIO.ruAddrMode = true;

            // Must come before the next line, which builds the library path from
            // tmpIO.module.moduleDLL as set by this call: the application path, then
            // \system\ioLib\, then the name and ".dll".
            Document.LoadModuleINI(tmpIO.module.ID, ref tmpIO);
            Utility.LoadIO(Platform.GetAppPath() + "\\system\\ioLib\\" + tmpIO.module.moduleDLL + ".dll", tmpIO, true);
            Close();
        }

        private void cboID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards against a cleared selection, where Text is not a listed model.
            if (cboID.SelectedIndex < 0) return;
            // The address-mode row shows only for IDs containing "RU". The check is
            // case-sensitive, and the text can appear anywhere in the ID.
            if (cboID.Text.IndexOf("RU") >= 0)
            {
                lbAddr.Visible = true;
                cboAddr.Visible = true;
                btnAddr.Visible = true;
            }
            else
            {
                lbAddr.Visible = false;
                cboAddr.Visible = false;
                btnAddr.Visible = false;
            }            
        }

        private void btnAddr_Click(object sender, EventArgs e)
        {
            // Forms shown with ShowDialog are not disposed when they close, so it is disposed
            // explicitly after it returns.
            frmPIC f = new frmPIC();
            f.ShowDialog();
            f.Dispose();
        }

        private void cboAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OFF selects address "1" (index 0), and ON selects "129" (index 128). This also runs
            // during Load and overwrites any address chosen earlier.
            if (cboAddr.SelectedIndex == 0)
                cboAddress.SelectedIndex = 0;
            else
                cboAddress.SelectedIndex = 128;
        }
    }

}
