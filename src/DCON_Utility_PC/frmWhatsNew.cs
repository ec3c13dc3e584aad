/*
 * Shows release notes in two list boxes, one English and one Chinese, each filled line by line
 * from a text file under the application's system folder. It then translates the dialog's captions
 * with the same harvest, save and apply sequence as the language dialog. gIO is filled in the
 * constructor, receives the form's captions from GetUIText, and supplies the table that LoadUIText
 * applies. Closing the form with the check box ticked calls Document.DisableWhatsNew; nothing here
 * turns the notes back on.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using LANNOTRA;

namespace DCON_Utility_PC
{
    public partial class frmWhatsNew : Form
    {
        /// <summary>
        /// Holds this dialog's module ID, the LangSaved flag and the caption tables uiName and
        /// uiValue, matched by position.
        /// </summary>
        CIO gIO = new CIO();
        string folderPath = string.Empty;

        /// <summary>
        /// Sets the ID before LoadToolINI reads into gIO by ref, and stores path before the
        /// designer code builds the controls.
        /// </summary>
        public frmWhatsNew(string path)
        {
            gIO.module.ID = "WhatNew";
            LANNOTRA.Document.LoadToolINI(ref gIO);
            folderPath = path;
            InitializeComponent();
        }

        /// <summary>
        /// Both lists are cleared before the files are read. GetUIText must run before LoadUIText
        /// so that it records the designer captions rather than translated ones. The English table
        /// is saved only when gIO.LangSaved is false, with the flag set to true first.
        /// </summary>
        private void frmWhatsNew_Load(object sender, EventArgs e)
        {
            lstItem_en.Items.Clear();
            lstItem_tc.Items.Clear();

            // Type 0 fills lstItem_en and type 1 fills lstItem_tc. A missing file makes
            // StreamReader throw FileNotFoundException, which nothing here catches, so the Load
            // handler stops before the captions are translated.
            OpenNews("WhatsNew_en.TXT", 0);
            OpenNews("WhatsNew_tc.TXT", 1);

            GetUIText();

            if (!gIO.LangSaved)
            {
                gIO.LangSaved = true;

                LANNOTRA.Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
            }
            LoadUIText();
        }

        /// <summary>
        /// Builds the path from LANNOTRA.Platform.GetAppPath, the system subfolder and filePath,
        /// then adds each line as one list item, empty lines included. Any type other than 0 goes
        /// to the Chinese list. Encoding.Default is the system ANSI code page under .NET Framework,
        /// so a file is read in that code page unless it starts with a byte order mark, which this
        /// StreamReader constructor detects.
        /// </summary>
        private void OpenNews(string filePath, int type)
        {
            string file = LANNOTRA.Platform.GetAppPath() + "\\system\\" + filePath;
            string list_tc = string.Empty;
            string list_en = string.Empty;

            // ReadLine strips the line ending, so each item holds only the line text. The using
            // statement closes the file when the loop ends or throws.
            using (StreamReader SR = new StreamReader(file, Encoding.Default))
            while (!SR.EndOfStream)
            {
                if (type == 0)
                {
                    list_en = SR.ReadLine();
                    lstItem_en.Items.Add(list_en);
                }
                else
                {
                    list_tc = SR.ReadLine();
                    lstItem_tc.Items.Add(list_tc);
                }
            }
        }

        /// <summary>
        /// Same font and caption pass as in the language dialog, but without recording what it
        /// writes. Here the form's direct children are tabFolder and ckWhatsnew: ckWhatsnew is
        /// matched by caption, tabFolder's pages (captioned English and Chinese) are matched at
        /// level one, and the list boxes inside them are skipped. A caption changes only when it
        /// equals an entry of gIO.uiName after trimming, and the new text comes from the same
        /// position in gIO.uiValue.
        /// </summary>
        private void LoadUIText()
        {
            LANNOTRA.Document.LoadSystemPara();

            FontStyle fStyle = FontStyle.Regular;
            float fSize = 10;
            int ui_count = 0;

            LANNOTRA.Document.LoadUIText(ref gIO);

            try
            {
                foreach (Control ctrl in this.Controls)//Form
                {
                    if (Var.fontStype == 0)//Normal
                        fStyle = FontStyle.Regular;
                    else
                        fStyle = FontStyle.Bold;

                    // The new font replaces the designer fonts of tabFolder and ckWhatsnew.
                    // lstItem_tc sets its own font in the designer and keeps it, while lstItem_en
                    // sets none and so takes tabFolder's new font through its page.
                    fSize = Var.fontSize;
                    if (Var.fontType == 0)//Arial
                    {
                        ctrl.Font = new Font("Arial", fSize, fStyle);
                    }
                    else
                    {
                        ctrl.Font = new Font("Tahoma", fSize, fStyle);
                    }

                    // RichTextBox is skipped at every level in this form, whereas the language
                    // dialog skips it only among the form's direct children.
                    if (ctrl is ComboBox)
                        continue;
                    else if (ctrl is TextBox)
                        continue;
                    else if (ctrl is RichTextBox)
                        continue;
                    else if (ctrl is TabControl)
                    {
                        #region TabControl

                        TabControl tabControl = (TabControl)ctrl;

                        #region Level 1
                        // Example: with "English" at position 3 of uiName, tabPage1's caption
                        // becomes uiValue[3].
                        for (int i = 0; i < tabControl.TabPages.Count; i++)
                        {
                            ui_count = 0;

                            foreach (string ui_name in gIO.uiName)
                            {
                                if (tabControl.TabPages[i].Text.Trim() == ui_name)
                                {
                                    tabControl.TabPages[i].Text = gIO.uiValue[ui_count];
                                    break;
                                }

                                ui_count++;
                            }

                            foreach (Control ctrlLv2 in tabControl.TabPages[i].Controls)
                            {
                                if (ctrlLv2 is ComboBox)
                                    continue;
                                else if (ctrlLv2 is TextBox)
                                    continue;
                                else if (ctrlLv2 is NumericUpDown)
                                    continue;
                                else if (ctrlLv2 is ListBox)
                                    continue;
                                else if (ctrlLv2 is RichTextBox)
                                    continue;
                                else if (ctrlLv2 is TabControl)
                                {
                                    TabControl tabControlLv2 = (TabControl)ctrlLv2;

                                    #region Level 2
                                    for (int j = 0; j < tabControlLv2.TabPages.Count; j++)
                                    {
                                        ui_count = 0;

                                        foreach (string ui_name in gIO.uiName)
                                        {
                                            if (tabControlLv2.TabPages[j].Text.Trim() == ui_name)
                                            {
                                                tabControlLv2.TabPages[j].Text = gIO.uiValue[ui_count];
                                                break;
                                            }

                                            ui_count++;
                                        }

                                        foreach (Control ctrlLv3 in tabControlLv2.TabPages[j].Controls)
                                        {
                                            if (ctrlLv3 is ComboBox)
                                                continue;
                                            else if (ctrlLv3 is TextBox)
                                                continue;
                                            else if (ctrlLv3 is NumericUpDown)
                                                continue;
                                            else if (ctrlLv3 is ListBox)
                                                continue;
                                            else if (ctrlLv3 is RichTextBox)
                                                continue;
                                            else
                                            {
                                                #region Level 3
                                                ui_count = 0;
                                                foreach (string ui_name in gIO.uiName)
                                                {
                                                    if (ctrlLv3.Text.Trim() == ui_name)
                                                    {
                                                        ctrlLv3.Text = gIO.uiValue[ui_count];
                                                        break;
                                                    }

                                                    ui_count++;
                                                }
                                                #endregion Level 3
                                            }
                                        }
                                    }
                                    #endregion Level 2
                                }
                                else
                                {
                                    ui_count = 0;

                                    foreach (string ui_name in gIO.uiName)
                                    {
                                        if (ctrlLv2.Text.Trim() == ui_name)
                                        {
                                            ctrlLv2.Text = gIO.uiValue[ui_count];
                                            break;
                                        }

                                        ui_count++;
                                    }
                                }
                            }
                        }
                        #endregion Level 1
                        #endregion TabControl
                    }
                    else if (ctrl is ListBox)
                        continue;
                    else
                    {
                        ui_count = 0;

                        foreach (string ui_name in gIO.uiName)
                        {
                            if (ctrl.Text.Trim() == ui_name)
                            {
                                ctrl.Text = gIO.uiValue[ui_count];
                                break;
                            }

                            ui_count++;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception, such as a position beyond the end of uiValue, stops the pass and
                // is reported through EventCenter.
                LANNOTRA.EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Registers name/value pairs in gIO with the control's Name as the name and its trimmed
        /// Text as the value, for example ("ckWhatsnew", "Don't show this message next time"); the
        /// language dialog instead uses the caption for both. LoadUIText looks entries up by
        /// comparing captions against gIO.uiName. Tab pages are registered even with an empty
        /// caption, other controls only when their caption is non-empty.
        /// </summary>
        private void GetUIText()
        {
            string ui_name = string.Empty;
            string ui_value = string.Empty;

            try
            {
                foreach (Control ctrl in this.Controls)//Form
                {
                    if (ctrl is ComboBox)
                        continue;
                    else if (ctrl is TextBox)
                        continue;
                    else if (ctrl is RichTextBox)
                        continue;
                    else if (ctrl is TabControl)
                    {
                        #region TabControl

                        TabControl tabControl = (TabControl)ctrl;

                        #region Level 1
                        for (int i = 0; i < tabControl.TabPages.Count; i++)
                        {
                            // The page names here are tabPage1 and tabPage2, registered with the
                            // captions English and Chinese.
                            ui_name = tabControl.TabPages[i].Name.Trim();
                            ui_value = tabControl.TabPages[i].Text.Trim();

                            LANNOTRA.Document.AddUITextToIO(ui_name, ui_value, gIO);

                            foreach (Control ctrlLv2 in tabControl.TabPages[i].Controls)
                            {
                                if (ctrlLv2 is ComboBox)
                                    continue;
                                else if (ctrlLv2 is TextBox)
                                    continue;
                                else if (ctrlLv2 is NumericUpDown)
                                    continue;
                                else if (ctrlLv2 is ListBox)
                                    continue;
                                else if (ctrlLv2 is RichTextBox)
                                    continue;
                                else if (ctrlLv2 is TabControl)
                                {
                                    TabControl tabControlLv2 = (TabControl)ctrlLv2;

                                    #region Level 2
                                    for (int j = 0; j < tabControlLv2.TabPages.Count; j++)
                                    {
                                        ui_name = tabControlLv2.TabPages[j].Name.Trim();
                                        ui_value = tabControlLv2.TabPages[j].Text.Trim();

                                        LANNOTRA.Document.AddUITextToIO(ui_name, ui_value, gIO);

                                        foreach (Control ctrlLv3 in tabControlLv2.TabPages[j].Controls)
                                        {
                                            if (ctrlLv3 is ComboBox)
                                                continue;
                                            else if (ctrlLv3 is TextBox)
                                                continue;
                                            else if (ctrlLv3 is NumericUpDown)
                                                continue;
                                            else if (ctrlLv3 is ListBox)
                                                continue;
                                            else if (ctrlLv3 is RichTextBox)
                                                continue;
                                            else
                                            {
                                                #region Level 3
                                                ui_name = ctrlLv3.Name.Trim();
                                                ui_value = ctrlLv3.Text.Trim();
                                                if (ui_value != "" && ui_value != null)
                                                {
                                                    LANNOTRA.Document.AddUITextToIO(ui_name, ui_value, gIO);
                                                }
                                                #endregion Level 3
                                            }
                                        }
                                    }
                                    #endregion Level 2
                                }
                                else
                                {
                                    ui_name = ctrlLv2.Name.Trim();
                                    ui_value = ctrlLv2.Text.Trim();
                                    if (ui_value != "" && ui_value != null)
                                    {
                                        LANNOTRA.Document.AddUITextToIO(ui_name, ui_value, gIO);
                                    }
                                }
                            }
                        }
                        #endregion Level 1
                        #endregion TabControl
                    }
                    else if (ctrl is ListBox)
                        continue;
                    else
                    {
                        ui_name = ctrl.Name.Trim();
                        ui_value = ctrl.Text.Trim();

                        if (ui_value != "" && ui_value != null)
                        {
                            LANNOTRA.Document.AddUITextToIO(ui_name, ui_value, gIO);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reported under the label "Exception at SaveUILanguage"; pairs after the failing
                // control are not registered.
                LANNOTRA.EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        /// <summary>
        /// Runs on every close, whatever closed the form. Only a ticked ckWhatsnew calls
        /// DisableWhatsNew; an unticked box calls nothing, so closing never re-enables the notes.
        /// </summary>
        private void frmWhatsNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ckWhatsnew.Checked)
            {
                LANNOTRA.Document.DisableWhatsNew();
            }
        }
    }
}
