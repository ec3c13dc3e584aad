/*
 * Tests the language dialog frmLanguage and the caption tables of Document. Choosing a language
 * and pressing OK changes the dialog's own captions at once, and the captions and font of dialogs
 * opened later. Sort puts the language in use first in the list from the next opening on. Tables
 * under system/lang pair a key with a caption, and LoadUIText matches the chosen language's
 * captions to the English ones by key, taking the English caption where one is missing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DCON_Utility_PC;
using LANNOTRA;
using Xunit;

namespace DCON_Utility_Pro_PC.Tests
{
    public class LanguageTests : ProgramTest
    {
        /// <summary>
        /// Selects a language by its place in the list and confirms with btnSaveAs, the OK button,
        /// leaving the dialog open for the caller to check.
        /// </summary>
        static frmLanguage ChooseLanguage(int index)
        {
            frmLanguage dialog = Open(new frmLanguage());
            Field<ComboBox>(dialog, "cboLanguage").SelectedIndex = index;
            Field<Button>(dialog, "btnSaveAs").PerformClick();
            return dialog;
        }

        [Fact]
        public void ChoosingALanguageTurnsTheDialogAndTheNextOnesIntoIt()
        {
            frmLanguage dialog = Open(new frmLanguage());
            ComboBox languages = Field<ComboBox>(dialog, "cboLanguage");
            Assert.Equal(new object[] { "English", "Traditional Chinese" }, languages.Items.Cast<object>());
            Assert.Equal("English", languages.Text);
            languages.SelectedIndex = 1;
            Field<Button>(dialog, "btnSaveAs").PerformClick();
            // btnSaveAs and btnAdd are the OK and Sort buttons; their captions change in the same
            // dialog right after OK.
            Assert.Equal("確定", Field<Button>(dialog, "btnSaveAs").Text);
            Assert.Equal("排序", Field<Button>(dialog, "btnAdd").Text);

            dialog = ChooseLanguage(0);
            Assert.Equal("OK", Field<Button>(dialog, "btnSaveAs").Text);
            Assert.Equal("Language:", Field<Label>(dialog, "lbLanguage").Text);
        }

        [Fact]
        public void AnEnglishTableInAnotherOrderStillGivesEachControlItsCaption()
        {
            string english = Path.Combine(AppPath, "system", "lang", "English");
            Directory.CreateDirectory(english);
            // The table lists name=caption in an order unlike the dialog's controls, and Tool.ini
            // marks the table as saved so the dialog does not write its own over it.
            File.WriteAllLines(Path.Combine(english, "Language.txt"), new[] { "Language:=Language:", "Sort=Sort", "OK=OK", "Save as language=Save as language" });
            File.WriteAllText(Path.Combine(AppPath, "system", "Tool.ini"), "Language.LangSaved=1\n");
            frmLanguage dialog = ChooseLanguage(1);
            Assert.Equal(new[] { "語言:", "確定", "排序" }, new[] { Field<Label>(dialog, "lbLanguage").Text,
                Field<Button>(dialog, "btnSaveAs").Text, Field<Button>(dialog, "btnAdd").Text });
        }

        [Fact]
        public void SortShowsTheLanguageInUseFirstTheNextTime()
        {
            ChooseLanguage(1);
            frmLanguage dialog = Open(new frmLanguage());
            Field<Button>(dialog, "btnAdd").PerformClick();
            // The open dialog's list still starts with English after Sort; the new order shows at
            // the next opening, with the language in use selected.
            Assert.Equal("English", Field<ComboBox>(dialog, "cboLanguage").Items[0]);
            dialog.Close();

            ComboBox languages = Field<ComboBox>(Open(new frmLanguage()), "cboLanguage");
            Assert.Equal(new object[] { "Traditional Chinese", "English" }, languages.Items.Cast<object>());
            Assert.Equal(0, languages.SelectedIndex);
        }

        [Fact]
        public void ADialogOpenedAfterTheChangeShowsTheLanguageAndTheFontOfTheSettings()
        {
            // FontType 1 and FontStyle 1 mean Tahoma and bold, any nonzero value choosing them as
            // Var states.
            File.AppendAllText(Path.Combine(AppPath, "system", "System.ini"), "FontType=1\nFontSize=12\nFontStyle=1\n");
            ChooseLanguage(1);
            frmComportOption dialog = Open(new frmComportOption());
            Button search = Field<Button>(dialog, "btnOK");
            Assert.Equal("開始搜尋", search.Text);
            Assert.Equal("毫秒", Field<Label>(dialog, "label1").Text);
            // The table has no caption for the protocol names, so they stay as they are.
            Assert.Equal("Modbus ASCII", Field<CheckBox>(dialog, "ascii").Text);
            Assert.Equal(new Font("Tahoma", 12, FontStyle.Bold), search.Font);
            dialog.Close();
        }

        [Fact]
        public void CaptionTablesStayParallelInOrderWithEnglishWhereTheLanguageLacksOne()
        {
            CIO io = new CIO();
            io.module.ID = "RulesTest";
            // English has keys b, a, c with captions B, A, C; the Chinese table has captions only
            // for a and b, in the other order.
            Document.SaveUILanguage(io, "English", new List<string> { "b", "a", "c" }, new List<string> { "B", "A", "C" }, false);
            Document.SaveUILanguage(io, "Traditional Chinese", new List<string> { "a", "b" }, new List<string> { "甲", "乙" }, false);
            try
            {
                Document.LoadUIText(ref io);
                Assert.Equal(new[] { "B", "A", "C" }, io.uiName);
                Assert.Equal(new[] { "B", "A", "C" }, io.uiValue);

                Document.ChangeLanguage("Traditional Chinese");
                Document.LoadUIText(ref io);
                // uiName keeps the English captions in English key order, and uiValue takes the
                // chosen language's caption for the same key: b gives 乙, a gives 甲, and c,
                // missing, keeps C.
                Assert.Equal(new[] { "B", "A", "C" }, io.uiName);
                Assert.Equal(new[] { "乙", "甲", "C" }, io.uiValue);

                io.module.ID = "NoTable";
                // A module with no table gives empty lists for both.
                Document.LoadUIText(ref io);
                Assert.Empty(io.uiName);
                Assert.Empty(io.uiValue);
            }
            finally
            {
                File.Delete(Path.Combine(AppPath, "system", "lang", "Traditional Chinese", "RulesTest.txt"));
            }
        }

        [Fact]
        public void TheEnglishTableIsWrittenAtTheFirstOpeningOnly()
        {
            string table = Path.Combine(AppPath, "system", "lang", "English", "87PN.txt");
            // Opening frm87Pn once writes the English table and marks it saved for 87PN in
            // Tool.ini.
            Open(new frm87Pn()).Close();
            Assert.Contains("lbModel=Model ID", File.ReadAllLines(table));
            CIO io = new CIO();
            io.module.ID = "87PN";
            Document.LoadToolINI(ref io);
            Assert.True(io.LangSaved);

            // The table changed by hand is not rewritten at the next opening, and the label still
            // shows Model ID rather than the edited caption.
            File.WriteAllText(table, "lbModel=Model\n");
            frm87Pn dialog = Open(new frm87Pn());
            Assert.Equal("lbModel=Model\n", File.ReadAllText(table));
            Assert.Equal("Model ID", Field<Label>(dialog, "lbModel").Text);
            dialog.Close();
        }
    }
}
