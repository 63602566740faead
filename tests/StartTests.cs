/*
 * Checks the form's state at start, how the chosen model turns the port controls on and off, and
 * that closing asks first. Control access goes through host.Ui, and message boxes are answered
 * with FormHost.AnswerMessageBox.
 */
using System.Windows.Forms;
using Xunit;

namespace NorroTor.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTitleAndModels()
        {
            using (FormHost host = new FormHost())
            {
                Assert.Equal("固件升级工具 V1.0", host.Ui(() => host.Form.Text));
                ComboBox models = host.Control<ComboBox>("mComModuleList");
                // Sixteen models are listed with M159 chosen at start, and the port controls start
                // enabled.
                Assert.Equal(16, host.Ui(() => models.Items.Count));
                Assert.Equal("M159", host.Text("mComModuleList"));
                Assert.True(host.Ui(() => host.Control<Control>("mComDeviceList").Enabled));
                Assert.True(host.Ui(() => host.Control<Control>("mBtnScanSerialPort").Enabled));
            }
        }

        [Fact]
        public void ModelChoiceSwitchesPortControls()
        {
            using (FormHost host = new FormHost())
            {
                ComboBox models = host.Control<ComboBox>("mComModuleList");
                // M236 disables the device list and the scan button, and M220 enables them again,
                // so the switch must work both ways.
                host.Ui(() => models.SelectedItem = "M236");
                Assert.False(host.Ui(() => host.Control<Control>("mComDeviceList").Enabled));
                Assert.False(host.Ui(() => host.Control<Control>("mBtnScanSerialPort").Enabled));
                host.Ui(() => models.SelectedItem = "M220");
                Assert.True(host.Ui(() => host.Control<Control>("mComDeviceList").Enabled));
                Assert.True(host.Ui(() => host.Control<Control>("mBtnScanSerialPort").Enabled));
            }
        }

        [Fact]
        public void CloseAsksFirst()
        {
            using (FormHost host = new FormHost())
            {
                // Close is queued with BeginInvoke so that the confirmation box it opens does not
                // block this thread, which then answers the box.
                host.Form.BeginInvoke((MethodInvoker)(() => host.Form.Close()));
                Assert.Equal("确认要关闭程序吗？", FormHost.AnswerMessageBox(DialogResult.No));
                // Answering No must leave the form open and visible.
                Assert.False(host.Ui(() => host.Form.IsDisposed || !host.Form.Visible));
                host.Form.BeginInvoke((MethodInvoker)(() => host.Form.Close()));
                Assert.Equal("确认要关闭程序吗？", FormHost.AnswerMessageBox(DialogResult.Yes));
                // Answering Yes must let the form close, which host.Closed signals within ten
                // seconds.
                Assert.True(host.Closed.WaitOne(10000));
            }
        }
    }
}
