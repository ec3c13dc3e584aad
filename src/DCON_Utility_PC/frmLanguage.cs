/*
 * Lets the user pick the interface language and retranslates this dialog's captions. On load, gIO
 * (filled in the constructor) receives every visible caption from GetUIText. The English table is
 * saved once if gIO.LangSaved is false, and LoadUIText then swaps each caption for its table
 * value, recording every value it writes in preUIText. When the user confirms, btnSaveAs_Click
 * switches the active language through LANNOTRA.Document, and RefreshUIText reloads the tables and
 * finds controls again by the captions stored in preUIText before the form closes. All three walks
 * visit the same controls: direct children of the form and up to two levels of tab pages below a
 * TabControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LANNOTRA;

namespace DCON_Utility_PC
{
    public partial class frmLanguage : Form
    {
        /// <summary>
        /// Shared by every method here: carries the module ID, the LangSaved flag and the parallel
        /// lists gIO.uiName and gIO.uiValue, where uiValue[k] is the caption for uiName[k].
        /// </summary>
        CIO gIO = new CIO();
        /// <summary>
        /// Set to false while LoadLangage refills cboLanguage and back to true when it finishes;
        /// frmLanguage_Activated also sets it to true.
        /// </summary>
        bool activated = false;
        /// <summary>
        /// Index in Document.langList of the language named by Document.usingLang. It keeps its
        /// previous value (0 on a fresh form) when no list entry matches, so the first language is
        /// then selected.
        /// </summary>
        int usingIndex = 0;
        /// <summary>
        /// Every caption LoadUIText writes, in the order it writes them. RefreshUIText first puts
        /// in its place the captions of the table in use, by their position in the table, then
        /// searches it to recognise translated controls and overwrites entries in place.
        /// </summary>
        List<string> preUIText = new List<string>();

        /// <summary>
        /// Sets the module ID before LoadToolINI so the call sees it, and fills gIO by ref before
        /// InitializeComponent creates the controls; no control is touched until the Load event.
        /// </summary>
        public frmLanguage()
        {
            gIO.module.ID = "Language"; 
            LANNOTRA.Document.LoadToolINI(ref gIO);
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: GetUIText must read the captions while they still hold the designer
        /// text, before LoadUIText overwrites them, or translated text would be registered as
        /// names. LoadLangage runs first but only touches cboLanguage and rhLanguage, which every
        /// caption walk skips.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            LoadLangage();

            GetUIText();

            // Only when gIO.LangSaved is false are the captions just collected saved as the
            // English table; the flag is set to true before the save call.
            if(!gIO.LangSaved)
            {
                gIO.LangSaved = true;

                LANNOTRA.Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
            }
            LoadUIText();
        }

        /// <summary>
        /// Applies the font chosen in Var and the current language table to the form. For each
        /// control, gIO.uiName is scanned in order, and the first entry equal to the trimmed
        /// caption gives index k. The caption becomes gIO.uiValue[k] and that value is appended to
        /// preUIText. Example: uiName = ["Add", "Save As"], uiValue = ["Ajouter", "Enregistrer"]; a
        /// button showing "Save As " trims to "Save As", matches k = 1, shows "Enregistrer", and
        /// "Enregistrer" is appended to preUIText. Captions with no match keep their text.
        /// </summary>
        private void LoadUIText()
        {
            // Runs before the loop reads Var.fontStype, Var.fontSize and Var.fontType.
            LANNOTRA.Document.LoadSystemPara();

            FontStyle fStyle = FontStyle.Regular;
            float fSize = 10;
            int ui_count = 0;
            
            // Reloads gIO.uiName and gIO.uiValue by ref. Because the two lists are read at the
            // same index, a uiValue shorter than uiName makes a late match throw, which the catch
            // below reports.
            LANNOTRA.Document.LoadUIText(ref gIO);

            try
            {
                // Only direct children of the form are visited here; controls inside tab pages are
                // reached through the explicit nested loops, two tab levels deep, and nothing
                // deeper is searched.
                foreach (Control ctrl in this.Controls)//Form
                {
                    // The font is set on every control before the type checks, so skipped controls
                    // such as cboLanguage and rhLanguage still get it. Var.fontStype 0 gives
                    // Regular and any other value Bold; Var.fontType 0 gives Arial and any other
                    // value Tahoma.
                    if (Var.fontStype == 0)//Normal
                        fStyle = FontStyle.Regular;
                    else
                        fStyle = FontStyle.Bold;

                    fSize = Var.fontSize;
                    if (Var.fontType == 0)//Arial
                    {
                        ctrl.Font = new Font("Arial", fSize, fStyle);
                    }
                    else
                    {
                        ctrl.Font = new Font("Tahoma", fSize, fStyle);
                    }

                    // Editable and list controls keep their Text, since it holds content such as
                    // language names or typed text rather than a caption.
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
                        // Each page caption is matched on its own, with ui_count reset to 0 so k
                        // always counts from the start of uiName.
                        for (int i = 0; i < tabControl.TabPages.Count; i++)
                        {
                            ui_count = 0;

                            foreach (string ui_name in gIO.uiName)
                            {
                                if (tabControl.TabPages[i].Text.Trim() == ui_name)
                                {
                                    tabControl.TabPages[i].Text = gIO.uiValue[ui_count];
                                    preUIText.Add(gIO.uiValue[ui_count]);
                                    break;
                                }

                                ui_count++;
                            }

                            // Inside a page, NumericUpDown and ListBox are skipped as well as the
                            // combo and text boxes; a RichTextBox is not skipped at this level,
                            // because it does not derive from TextBox.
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
                                else if (ctrlLv2 is TabControl)
                                {
                                    // A TabControl nested in a page gets the same treatment one
                                    // level down.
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
                                                preUIText.Add(gIO.uiValue[ui_count]);
                                                break;
                                            }

                                            ui_count++;
                                        }

                                        // Third level: every other control on a nested page is
                                        // matched by caption. If it is itself a TabControl, only
                                        // its own Text is compared and its pages are not visited.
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
                                            else
                                            {
                                                #region Level 3
                                                ui_count = 0;
                                                foreach (string ui_name in gIO.uiName)
                                                {
                                                    if (ctrlLv3.Text.Trim() == ui_name)
                                                    {
                                                        ctrlLv3.Text = gIO.uiValue[ui_count];
                                                        preUIText.Add(gIO.uiValue[ui_count]);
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
                                    // A plain control on a top-level page is matched by caption in
                                    // the same way.
                                    ui_count = 0;

                                    foreach (string ui_name in gIO.uiName)
                                    {
                                        if (ctrlLv2.Text.Trim() == ui_name)
                                        {
                                            ctrlLv2.Text = gIO.uiValue[ui_count];
                                            preUIText.Add(gIO.uiValue[ui_count]);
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
                        // Labels, buttons and any other control placed directly on the form, such
                        // as lbLanguage, label1 and both buttons.
                        ui_count = 0;

                        foreach (string ui_name in gIO.uiName)
                        {
                            if (ctrl.Text.Trim() == ui_name)
                            {
                                ctrl.Text = gIO.uiValue[ui_count];
                                preUIText.Add(gIO.uiValue[ui_count]);
                                break;
                            }

                            ui_count++;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // One exception ends the whole pass: controls after the failing one keep their
                // current text and font, and the message is handed to EventCenter rather than
                // propagated.
                LANNOTRA.EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Registers each caption of the form in gIO through AddUITextToIO, using the trimmed
        /// caption as both the name and the value, so the lists LoadUIText matches against are
        /// keyed by the text the designer put on screen. It walks the same controls and skips the
        /// same types as LoadUIText. Plain controls with an empty caption are left out, while tab
        /// page captions are registered even when empty.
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
                            ui_name = tabControl.TabPages[i].Text.Trim();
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
                                else if (ctrlLv2 is TabControl)
                                {
                                    TabControl tabControlLv2 = (TabControl)ctrlLv2;

                                    #region Level 2
                                    for (int j = 0; j < tabControlLv2.TabPages.Count; j++)
                                    {
                                        ui_name = tabControlLv2.TabPages[j].Text.Trim();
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
                                            else
                                            {
                                                #region Level 3
                                                ui_name = ctrlLv3.Text.Trim();
                                                ui_value = ctrlLv3.Text.Trim();
                                                // Skips controls whose trimmed caption is empty; a
                                                // caption of only spaces counts as empty after Trim.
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
                                    ui_name = ctrlLv2.Text.Trim();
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
                        ui_name = ctrl.Text.Trim();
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
                // Failures are reported under the label "Exception at SaveUILanguage", and
                // registration stops at the failing control.
                LANNOTRA.EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }

        }

        /// <summary>
        /// Refills cboLanguage from Document.langList after LoadLangList and selects the entry
        /// equal to Document.usingLang. Example: langList = [English, Chinese, Japanese] with
        /// usingLang = Chinese gives usingIndex 1. With an empty langList, assigning SelectedIndex
        /// on the empty combo throws ArgumentOutOfRangeException, which is not caught here.
        /// </summary>
        private void LoadLangage()
        {
            activated = false;

            cboLanguage.Items.Clear();
            rhLanguage.Text = "";

            LANNOTRA.Document.LoadLangList();

            int j = 0;
            foreach (string langName in LANNOTRA.Document.langList)
            {
                // Exact, case-sensitive comparison; with duplicate names the last match wins,
                // because the loop keeps going after a hit.
                if (langName == LANNOTRA.Document.usingLang)
                    usingIndex = j;

                cboLanguage.Items.Add(langName);
                j++;
            }
            // Assigning SelectedIndex raises SelectedIndexChanged while activated is still false.
            cboLanguage.SelectedIndex = usingIndex;

            activated = true;
        }

        /// <summary>
        /// Only calls SortUingLang; cboLanguage is not refilled here, so the combo keeps its
        /// current order until LoadLangage runs again.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            LANNOTRA.Document.SortUingLang();
        }

        /// <summary>
        /// Applies the chosen language and closes the form. With no selection (SelectedIndex -1),
        /// ChangeLanguage is skipped, but RefreshUIText still runs with whatever table LoadUIText
        /// then returns, and the form still closes.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            if (cboLanguage.SelectedIndex >= 0)
            {
                // The language is passed on by name, as the combo's displayed text.
                string new_Lang = cboLanguage.Text;

                LANNOTRA.Document.ChangeLanguage(new_Lang);
            }

            // Rewrites this form's captions from the newly loaded table before the form closes.
            RefreshUIText();

            this.Close();
        }

        /// <summary>
        /// Retranslates controls that LoadUIText already translated. A control's trimmed caption is
        /// searched in preUIText, which then holds the captions of the table in use in the table's
        /// order, and the match position k indexes the freshly loaded gIO.uiValue,
        /// which becomes both the new caption and preUIText[k], so a later refresh can find the
        /// control again. Example: with preUIText = ["Ajouter", "Enregistrer"], a button showing
        /// "Enregistrer" gives k = 1, so the button and preUIText[1] both take uiValue[1]. A
        /// caption equal to no entry of preUIText is left as it is, and fonts are not touched.
        /// </summary>
        private void RefreshUIText()
        {
            int ui_count = 0;

            // The captions shown come from the table loaded before, so a caption's position there
            // is its position in the table reloaded below.
            preUIText = new List<string>(gIO.uiValue);
            // Reloads gIO.uiName and gIO.uiValue by ref after ChangeLanguage has run in
            // btnSaveAs_Click.
            LANNOTRA.Document.LoadUIText(ref gIO);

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
                            ui_count = 0;

                            foreach (string ui_text in preUIText)
                            {
                                if (tabControl.TabPages[i].Text.Trim() == ui_text)
                                {
                                    tabControl.TabPages[i].Text = gIO.uiValue[ui_count];
                                    // Keeps preUIText in step with the screen: the stored entry is
                                    // replaced by the text just shown.
                                    preUIText[ui_count] = gIO.uiValue[ui_count];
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
                                else if (ctrlLv2 is TabControl)
                                {
                                    TabControl tabControlLv2 = (TabControl)ctrlLv2;

                                    #region Level 2
                                    for (int j = 0; j < tabControlLv2.TabPages.Count; j++)
                                    {
                                        ui_count = 0;

                                        foreach (string ui_text2 in preUIText)
                                        {
                                            if (tabControlLv2.TabPages[j].Text.Trim() == ui_text2)
                                            {
                                                tabControlLv2.TabPages[j].Text = gIO.uiValue[ui_count];
                                                preUIText[ui_count] = gIO.uiValue[ui_count];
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
                                            else
                                            {
                                                ui_count = 0;
                                                foreach (string ui_text3 in preUIText)
                                                {
                                                    if (ctrlLv3.Text.Trim() == ui_text3)
                                                    {
                                                        ctrlLv3.Text = gIO.uiValue[ui_count];
                                                        preUIText[ui_count] = gIO.uiValue[ui_count];
                                                        break;
                                                    }

                                                    ui_count++;
                                                }
                                            }
                                        }
                                    }
                                    #endregion Level 2
                                }
                                else
                                {
                                    ui_count = 0;

                                    foreach (string ui_text in preUIText)
                                    {
                                        if (ctrlLv2.Text.Trim() == ui_text)
                                        {
                                            ctrlLv2.Text = gIO.uiValue[ui_count];
                                            preUIText[ui_count] = gIO.uiValue[ui_count];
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

                        foreach (string ui_text in preUIText)
                        {
                            if (ctrl.Text.Trim() == ui_text)
                            {
                                ctrl.Text = gIO.uiValue[ui_count];
                                preUIText[ui_count] = gIO.uiValue[ui_count];
                                break;
                            }

                            ui_count++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Same reporting as LoadUIText: the pass stops at the first exception, such as a
                // position k beyond the end of gIO.uiValue.
                LANNOTRA.EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        private void cboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets activated to true whenever the form is activated; LoadLangage is the only place
        /// that sets it back to false.
        /// </summary>
        private void frmLanguage_Activated(object sender, EventArgs e)
        {
            if (!activated)
                activated = true;
        }
    }
}
