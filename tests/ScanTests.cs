/*
 * Checks that scanning fills the device list with exactly the names SerialPortHelper finds, and
 * selects the first one. The test needs a machine with at least one COM device.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NorroTor.Tests
{
    public class ScanTests
    {
        [Fact]
        public void ScanListsPortsOnce()
        {
            using (FormHost host = new FormHost())
            {
                ComboBox ports = host.Control<ComboBox>("mComDeviceList");
                string[] expected = SerialPortHelper.GetSerialPort();
                Assert.NotEmpty(expected);
                Assert.All(expected, name => Assert.Matches(@"\(COM\d+\)$", name));
                // Two clicks check that a second scan replaces the list rather than appending to
                // it, since the items must equal the expected names exactly.
                host.Click("mBtnScanSerialPort");
                host.Click("mBtnScanSerialPort");
                // The list may fill after the click returns, so the test waits for items before
                // comparing.
                host.WaitFor(() => ports.Items.Count > 0, 10);
                Assert.Equal(expected, host.Ui(() => ports.Items.Cast<string>().ToArray()));
                Assert.Equal(0, host.Ui(() => ports.SelectedIndex));
            }
        }
    }
}
