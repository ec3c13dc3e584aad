/*
 * Tests the search options dialog frmComportOption and ClientPort against COM7. Settings made in
 * the dialog are kept even when it is closed with Cancel and come back at its next opening. A
 * timeout that is not a number, on Start search, ends in a logged exception with the port closed
 * again. Opening a port succeeds for COM7 and fails for COM99 with a reason in errStr.
 */
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using DCON_Utility_PC;
using LANNOTRA;
using Xunit;

namespace DCON_Utility_Pro_PC.Tests
{
    /// <summary>
    /// Runs on the serial line stand-in, whose port is COM7.
    /// </summary>
    public class ComportTests : ProgramTest
    {
        [Fact]
        public void OptionsChangedInTheDialogAreThereWhenItOpensAgain()
        {
            frmComportOption dialog = Open(new frmComportOption());
            ComboBox ports = Field<ComboBox>(dialog, "cboComport");
            Assert.Contains("COM7", ports.Items.Cast<string>());
            ports.SelectedItem = "COM7";
            Assert.Equal("200", Field<TextBox>(dialog, "txtTimeout").Text);
            Field<CheckBox>(dialog, "baud6").Checked = false;
            Field<CheckBox>(dialog, "baud3").Checked = true;
            Field<CheckBox>(dialog, "check1").Checked = true;
            Field<CheckBox>(dialog, "check0").Checked = false;
            Field<CheckBox>(dialog, "rtu").Checked = true;
            Field<CheckBox>(dialog, "o81").Checked = false;
            Field<TextBox>(dialog, "txtStart").Text = "1";
            Field<TextBox>(dialog, "txtEnd").Text = "16";
            Field<TextBox>(dialog, "txtTimeout").Text = "500";
            Field<Button>(dialog, "btnCancel").PerformClick();
            // Cancel still leaves activePort set to the chosen port, 7.
            Assert.Equal(7, dialog.activePort);

            // Emptying the pool makes the second dialog start without the first dialog's port, so
            // the values it shows come from the kept settings.
            ClientPool.clientList.Clear();
            dialog = Open(new frmComportOption());
            Assert.Equal("COM7", Field<ComboBox>(dialog, "cboComport").Text);
            Assert.Equal(new[] { "1", "16", "500" }, new[] { "txtStart", "txtEnd", "txtTimeout" }.Select(name => Field<TextBox>(dialog, name).Text));
            // The flags follow the names below: baud3 on and baud6 off, check1 on and check0 off,
            // rtu on and o81 off as set above; the rest keep their starting state.
            Assert.Equal(new[] { true, false, true, false, true, true, false, true, true, true, false },
                new[] { "baud3", "baud6", "baud10", "check0", "check1", "dcon", "ascii", "rtu", "n81", "e81", "o81" }.Select(name => Field<CheckBox>(dialog, name).Checked));
            dialog.Close();
        }

        [Fact]
        public void StartSearchWithATimeoutThatIsNoNumberStillClosesThePort()
        {
            frmComportOption dialog = Open(new frmComportOption());
            Field<ComboBox>(dialog, "cboComport").SelectedItem = "COM7";
            Field<TextBox>(dialog, "txtTimeout").Text = "abc";
            Field<Button>(dialog, "btnOK").PerformClick();
            Assert.Contains("Exit Exception Input string was not in a correct format.", File.ReadAllText(Path.Combine(AppPath, "system", "Trace.log")));
            ClientPort port = Field<ClientPort>(dialog, "clientP");
            // Both the port's own flag and the SerialPort it wraps must show closed after the
            // exception.
            Assert.False(port.opened);
            Assert.False(Field<SerialPort>(port, "serial").IsOpen);
        }

        [Fact]
        public void APortThatIsThereOpensAndOneThatIsNotSaysWhy()
        {
            ClientPort there = new ClientPort(7);
            Assert.True(there.Open());
            Assert.True(there.opened);
            there.Close();

            ClientPort missing = new ClientPort(99);
            Assert.False(missing.Open());
            Assert.False(missing.opened);
            Assert.NotEqual("", missing.errStr);
        }
    }
}
