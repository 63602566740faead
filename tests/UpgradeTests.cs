/*
 * Runs whole upgrades through the native protocol library and checks the log, the button text and
 * the progress label. It covers a bin for M171 over a port, a HEX for M236 without one, stopping
 * during writes, and refusals before a start. Ready prepares a form with a model, an optional
 * made-up port entry and an optional opened file, and UpgradeEnds starts a run and waits for its
 * final log lines.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NorroTor.Tests
{
    public class UpgradeTests
    {
        private static FormHost Ready(string model, string file, bool withPort = true)
        {
            FormHost host = new FormHost();
            host.Ui(() => host.Control<ComboBox>("mComModuleList").SelectedItem = model);
            if (withPort)
            {
                ComboBox ports = host.Control<ComboBox>("mComDeviceList");
                // Adds and selects a made-up port name, so no scan or real device list is needed.
                host.Ui(() => { ports.Items.Add("USB Serial (COM3)"); return ports.SelectedIndex = 0; });
            }
            if (file != null)
            {
                host.Call("OpenBinorHexFile", file);
            }
            return host;
        }

        private static void UpgradeEnds(FormHost host)
        {
            host.Click("mBtnStartICP");
            // The jump-to-app message marks the end of the run, and the button returning to 开始升级
            // marks the worker's end.
            host.WaitFor(() => host.Text("mTextLogcat").Contains("跳转App 成功, 升级结束"), 60);
            host.WaitFor(() => host.Text("mBtnStartICP") == "开始升级", 10);
            Assert.Equal("100%", host.Text("mLabPercent"));
            // The elapsed-time line must be the last line written to the log.
            Assert.StartsWith("升级共计耗时", host.Text("mTextLogcat").Split('\n').Last());
        }

        [Fact]
        public void Upgrade171WithBin()
        {
            using (FormHost host = Ready("M171", FormHost.WriteFile("app171.bin", FormHost.Pattern(3000))))
            {
                UpgradeEnds(host);
                Assert.Contains("数据校验成功", host.Text("mTextLogcat"));
                // the last block holds only the 24 bytes left
                Assert.Contains("Flash 已写入3000 字节", host.Text("mTextLogcat"));
            }
        }

        [Fact]
        public void Upgrade236WithHex()
        {
            // Two 16-byte data records at 0x0000 and 0x0010 with no extended address record, then
            // the end record. M236 is readied without a port entry.
            string hex = FormHost.HexRecord(0, 0x0000, FormHost.Pattern(32).Take(16).ToArray())
                + FormHost.HexRecord(0, 0x0010, FormHost.Pattern(32).Skip(16).ToArray())
                + FormHost.HexRecord(1, 0);
            using (FormHost host = Ready("M236", FormHost.WriteFile("app236.hex", Encoding.ASCII.GetBytes(hex)), false))
            {
                UpgradeEnds(host);
            }
        }

        [Fact]
        public void StopEndsTheRunWhileWriting()
        {
            // 8000 bytes keep the write phase long enough for the second click to land while Flash
            // writes are still being logged.
            using (FormHost host = Ready("M171", FormHost.WriteFile("large.bin", FormHost.Pattern(8000))))
            {
                host.Click("mBtnStartICP");
                host.WaitFor(() => host.Text("mTextLogcat").Contains("Flash 已写入"), 60);
                // A second click on the same button asks the running upgrade to stop.
                host.Click("mBtnStartICP");
                // the worker closes the link when it stops: then nothing answers
                byte[] reply = new byte[255];
                byte length = 0;
                // Polls the bootloader version at address 0 with a 0xFF timeout until the library
                // reports DEVICE_ERROR_TIMEOUT.
                host.WaitFor(() => UartProtocolHelper.GetBootladerVersion(0, ref reply[0], ref length, 0xFF) == UartProtocolHelper.DEVICE_ERROR_TIMEOUT, 30);
                // The pause gives the worker time to write any last log lines before the log is
                // checked for the finishing messages.
                System.Threading.Thread.Sleep(300);
                Assert.DoesNotContain("跳转App 成功", host.Text("mTextLogcat"));
                Assert.DoesNotContain("固件写入完毕", host.Text("mTextLogcat"));
                Assert.Equal("开始升级", host.Text("mBtnStartICP"));
            }
        }

        [Fact]
        public void StartRefusesWithoutFileOrPort()
        {
            // With no file opened, starting only prompts for a Hex or Bin file, and the button
            // keeps its start text.
            using (FormHost host = Ready("M171", null))
            {
                host.Click("mBtnStartICP");
                Assert.Equal("请打开Hex或者Bin文件 ！", FormHost.AnswerMessageBox(DialogResult.OK));
                Assert.Equal("开始升级", host.Text("mBtnStartICP"));
            }
            // With a file but no port entry, the port prompt appears and the log stays empty, so
            // this check runs before anything is logged.
            using (FormHost host = Ready("M171", FormHost.WriteFile("noport.bin", FormHost.Pattern(100)), false))
            {
                host.Click("mBtnStartICP");
                Assert.Equal("请选择可用的串口设备 ！", FormHost.AnswerMessageBox(DialogResult.OK));
                Assert.Equal("开始升级", host.Text("mBtnStartICP"));
                Assert.Equal("", host.Text("mTextLogcat"));
            }
        }
    }
}
