/*
 * Tests the comment dialog frmDesc in its two modes. Given a version, false and no password, it
 * starts a new comment, and OK hands the edited text back as lines in saveDescr. Given a file
 * path, true and a password, it shows the comment lines of a project file, decrypting them when
 * they were encrypted with that password. The second test writes two temporary project files, one
 * plain and one whose comment lines were encrypted by openssl with the password secret, and
 * deletes both in the finally block whatever the asserts do.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DCON_Utility_PC;
using Xunit;

namespace DCON_Utility_Pro_PC.Tests
{
    public class CommentTests : ProgramTest
    {
        [Fact]
        public void ANewCommentStartsWithTheVersionAndOkHandsBackTheLines()
        {
            frmDesc dialog = Open(new frmDesc("1.2", false, ""));
            TextBox text = Field<TextBox>(dialog, "txtComment");
            string date = DateTime.Now.ToShortDateString();
            Assert.Equal("Version = 1.2\r\nDate Time = " + date + "\r\nDescription = ", text.Text);
            text.AppendText("pump station 3");
            Field<Button>(dialog, "btnSaveAs").PerformClick();
            // OK splits the text at its line breaks, so the three lines of the text box become
            // three entries without line endings.
            Assert.Equal(new[] { "Version = 1.2", "Date Time = " + date, "Description = pump station 3" }, dialog.saveDescr);
        }

        static string CommentsOf(string file, string password)
        {
            frmDesc dialog = Open(new frmDesc(file, true, password));
            string text = Field<TextBox>(dialog, "txtComment").Text;
            dialog.Close();
            return text;
        }

        [Fact]
        public void AProjectShowsItsCommentLinesPlainOrEncrypted()
        {
            string plain = Path.GetTempFileName(), encrypted = Path.GetTempFileName();
            File.WriteAllLines(plain, new[] { "[COMMENT]", "Version = 2.1", "Description = Pump station 3", "[END]", "header", "ADC8;ADC-8;A2.00;7;01;6;0;N81;DCON" });
            // Lines made by: printf '%s' LINE | openssl enc -aes-256-cbc -pbkdf2 -a -A -pass pass:secret
            File.WriteAllLines(encrypted, new[] { "[COMMENT]", "U2FsdGVkX1+jO1XweeCR6rVXnj6bA6+JXUA3ddHk6J8=",
                "U2FsdGVkX1974nNM04y8Sr5PVD8e7PpSuiSRtmRy5vrefo5VyTgmI2wpKUW7VcEy", "[END]" });
            try
            {
                // Only the lines between [COMMENT] and [END] are shown, each ending in CRLF; the
                // header and module lines after [END] are left out.
                Assert.Equal("Version = 2.1\r\nDescription = Pump station 3\r\n", CommentsOf(plain, ""));
                Assert.Equal("Version = 2.1\r\nDescription = Pump station 3\r\n", CommentsOf(encrypted, "secret"));
                // A project file that does not exist gives an empty text rather than an exception.
                Assert.Equal("", CommentsOf(plain + ".missing", ""));
            }
            finally
            {
                File.Delete(plain);
                File.Delete(encrypted);
            }
        }
    }
}
