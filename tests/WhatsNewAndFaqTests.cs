/*
 * Checks the notes and FAQ windows against the files in the application folder. The first test
 * loads the shipped settings, shows frmWhatsNew, compares its two language lists with the notes,
 * then ticks the box and reloads the settings to see the choice saved on close. The second adds an
 * empty FAQ folder, expects one tab per folder and one entry per file, and checks what selecting
 * an existing or a missing file raises under mono.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DCON_Utility_PC;
using LANNOTRA;
using Xunit;

namespace DCON_Utility_Pro_PC.Tests
{
    public class WhatsNewAndFaqTests : ProgramTest
    {
        [Fact]
        public void TheNotesAreListedUntilTheBoxTurnsThemOff()
        {
            Document.LoadSystemPara();
            // The System.ini that the base constructor copies back starts with the notes turned
            // on.
            Assert.True(Var.showWhatsNew);
            frmWhatsNew notes = Open(new frmWhatsNew(AppPath));
            ListBox english = Field<ListBox>(notes, "lstItem_en");
            ListBox chinese = Field<ListBox>(notes, "lstItem_tc");
            // Each line of the English notes file is expected as one list item.
            Assert.Equal(File.ReadAllLines(Path.Combine(AppPath, "system", "WhatsNew_en.TXT")).Length, english.Items.Count);
            Assert.Equal("What's new in this version", english.Items[0]);
            Assert.Equal("本版新功能", chinese.Items[0]);

            Field<CheckBox>(notes, "ckWhatsnew").Checked = true;
            notes.Close();
            // Reloading after Close shows that the tick is written to the settings, not only kept
            // in the form.
            Document.LoadSystemPara();
            Assert.False(Var.showWhatsNew);
        }

        [Fact]
        public void EachFaqFolderIsATabAndAChoiceHandsOnItsFile()
        {
            // Named to sort last, this folder checks that a folder with no files still gets a tab
            // and an empty list.
            string empty = Path.Combine(AppPath, "FAQ", "zz empty");
            Directory.CreateDirectory(empty);
            try
            {
                frmFAQ faq = Open(new frmFAQ(AppPath + "\\FAQ\\"));
                TabControl tabs = Field<TabControl>(faq, "tabFolder");
                // The tabs are expected in alphabetical order of folder name.
                Assert.Equal(new[] { "english", "tranditional_chinese", "zz empty" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Text));
                // The file list is the first control on each tab.
                ListBox english = (ListBox)tabs.TabPages[0].Controls[0];
                // Only file names are listed, in ordinal order.
                Assert.Equal(Directory.GetFiles(Path.Combine(AppPath, "FAQ", "english")).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal),
                    english.Items.Cast<string>());
                Assert.Empty(((ListBox)tabs.TabPages[2].Controls[0]).Items);

                // Mono cannot open a document with the desktop's program: for a file that exists it
                // says "Access denied", for one that does not "Cannot find the specified file".
                Exception opened = Record.Exception(() => english.SelectedIndex = 0);
                Assert.True(opened == null || !opened.Message.Contains("Cannot find"), opened?.Message);
                // An entry with no file behind it forces the not-found message when selected.
                english.Items.Add("missing.txt");
                Exception missing = Record.Exception(() => english.SelectedIndex = english.Items.Count - 1);
                Assert.Contains("Cannot find", missing.Message);
                faq.Close();
            }
            finally
            {
                // Runs even when an assertion fails, and Directory.Delete succeeds because the
                // folder is still empty.
                Directory.Delete(empty);
            }
        }
    }
}
