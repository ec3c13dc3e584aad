/*
 * Drives the frm87Pn dialog through its combo boxes and OK button, then checks the single unit
 * that OK adds to OffLineIO.ioList; the ProgramTest base clears that list before each test, so
 * Assert.Single sees only this dialog's unit.
 */
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON_Utility_Pro_PC.Tests
{
    public class Pn87Tests : ProgramTest
    {
        [Fact]
        public void OkAddsTheUnitWithTheModelsLibrary()
        {
            frm87Pn dialog = Open(new frm87Pn());
            Assert.Equal("RU-87P4", Field<ComboBox>(dialog, "cboID").Text);
            Assert.Equal("1", Field<ComboBox>(dialog, "cboAddress").Text);
            // The test expects index 7 to pick the USB-87P8 model, whose choice hides cboAddr;
            // with the default RU-87P4 it stays visible, as the second test checks.
            Field<ComboBox>(dialog, "cboID").SelectedIndex = 7;
            Assert.False(Field<ComboBox>(dialog, "cboAddr").Visible);
            // Index 4 gives netAddress 5, so the address list starts at 1, matching the default
            // text "1".
            Field<ComboBox>(dialog, "cboAddress").SelectedIndex = 4;
            Field<ComboBox>(dialog, "cboChecksum").SelectedIndex = 1;
            Field<ComboBox>(dialog, "cboBaudrate").SelectedIndex = 4;
            Field<Button>(dialog, "btnOK").PerformClick();

            CIO unit = Assert.Single(OffLineIO.ioList);
            Assert.Equal("USB-87P8", unit.module.ID);
            Assert.Equal("USB87P8", unit.module.moduleDLL);
            // Baud index 4 is expected back as useBaudrate 6, so that value is not the raw list
            // index, while checksum index 1 stays 1; slotCount 8 comes from the chosen model.
            Assert.Equal(new[] { 5, 1, 6, 8 }, new int[] { unit.netAddress, unit.useChecksum, unit.useBaudrate, unit.module.slotCount });
            Assert.False(unit.ruAddrMode);
        }

        [Fact]
        public void AddressingModeOnChoosesAddress129()
        {
            frm87Pn dialog = Open(new frm87Pn());
            Assert.True(Field<ComboBox>(dialog, "cboAddr").Visible);
            // Turning the addressing mode on at index 1 sets cboAddress to 129 by itself, and OK
            // stores both that address and ruAddrMode.
            Field<ComboBox>(dialog, "cboAddr").SelectedIndex = 1;
            Assert.Equal("129", Field<ComboBox>(dialog, "cboAddress").Text);
            Field<Button>(dialog, "btnOK").PerformClick();
            CIO unit = Assert.Single(OffLineIO.ioList);
            Assert.Equal(129, unit.netAddress);
            Assert.True(unit.ruAddrMode);
        }
    }
}
