/*
 * Checks the form's OpenBinorHexFile: a bin or Intel HEX file fills the file facts and the dump
 * box, and a later file replaces an earlier one. A broken file raises message boxes and leaves the
 * previously opened file on show. Each test builds its own host, opens files written by FormHost
 * and reads controls by name.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NorroTor.Tests
{
    public class OpenFileTests
    {
        /// <summary>
        /// Removes carriage returns and drops blank entries, so a trailing newline does not count
        /// as a dump line.
        /// </summary>
        private static string[] DumpLines(FormHost host)
        {
            return host.Text("mRichTextBin").Replace("\r", "").Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void OpenBinShowsFactsAndDump()
        {
            using (FormHost host = new FormHost())
            {
                byte[] data = FormHost.Pattern(40);
                string path = FormHost.WriteFile("facts.bin", data);
                host.Call("OpenBinorHexFile", path);
                // The test expects 40 bytes to show as 0.40, so the size is the byte count divided
                // by 100, not by 1024.
                Assert.Equal("0.40 K byte", host.Text("mTextFileSize"));
                // The checksum is the plain sum of every byte, shown with at least four hex
                // digits.
                Assert.Equal("0x" + data.Sum(b => b).ToString("X4"), host.Text("mTextCheckSum"));
                Assert.Equal("0x0000", host.Text("mTextStartAddr"));
                Assert.Equal("facts", host.Text("mTextFileName"));
                Assert.Equal(path, host.Text("mTextFilePath"));
                string[] lines = DumpLines(host);
                // At 16 bytes a line, 40 bytes make lines at 0x00, 0x10 and 0x20, and the last one
                // holds 8 bytes.
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("00000000 :   " + data[0].ToString("X2") + " ", lines[0]);
                Assert.StartsWith("00000020 :   ", lines[2]);
                // The ";" separator must sit in the same column on the short last line as on a
                // full one, so the missing bytes are padded.
                Assert.Equal(lines[0].IndexOf(" ;   "), lines[2].IndexOf(" ;   "));
                // a file with no extension is read as a .bin
                host.Call("OpenBinorHexFile", FormHost.WriteFile("noextension", data));
                Assert.Equal("noextension", host.Text("mTextFileName"));
            }
        }

        [Fact]
        public void OpenHexAfterBinShowsOnlyItsOwn()
        {
            using (FormHost host = new FormHost())
            {
                host.Call("OpenBinorHexFile", FormHost.WriteFile("first.bin", FormHost.Pattern(40)));
                byte[] data = FormHost.Pattern(24);
                // The type 4 record sets the upper address to 0x0800, which puts the data records
                // at 0x08000000 and 0x08000010. The type 1 record ends the file.
                string hex = FormHost.HexRecord(4, 0, 0x08, 0x00)
                    + FormHost.HexRecord(0, 0x0000, data.Take(16).ToArray())
                    + FormHost.HexRecord(0, 0x0010, data.Skip(16).ToArray())
                    + FormHost.HexRecord(1, 0) + "\r\n";
                host.Call("OpenBinorHexFile", FormHost.WriteFile("second.hex", Encoding.ASCII.GetBytes(hex)));
                // The expected start address has no leading zeros: 0x8000000 rather than
                // 0x08000000.
                Assert.Equal("0x8000000", host.Text("mTextStartAddr"));
                Assert.Equal("0.24 K byte", host.Text("mTextFileSize"));
                Assert.Equal("0x" + data.Sum(b => b).ToString("X4"), host.Text("mTextCheckSum"));
                string[] lines = DumpLines(host);
                // Only two lines are expected, so nothing from the 40-byte bin opened before may
                // remain in the dump.
                Assert.Equal(2, lines.Length);
                Assert.StartsWith("08000000 :   ", lines[0]);
                Assert.StartsWith("08000010 :   ", lines[1]);
            }
        }

        [Fact]
        public void BrokenFilesAreNotOpened()
        {
            string goodRecord = FormHost.HexRecord(0, 0, 1, 2, 3, 4);
            // Drops the last four characters and appends "00" and a line break, so the final byte
            // field, the record checksum, no longer matches the data.
            string badRecord = goodRecord.Substring(0, goodRecord.Length - 4) + "00\r\n";
            // Each case is a file path followed by the message box texts expected, in order, while
            // opening it.
            string[][] cases =
            {
                new[] { FormHost.WriteFile("badsum.hex", Encoding.ASCII.GetBytes(badRecord + FormHost.HexRecord(1, 0))), "校验错误 !", "解析Hex文件错误 ！" },
                new[] { FormHost.WriteFile("noend.hex", Encoding.ASCII.GetBytes(goodRecord)), "解析Hex文件错误 ！" },
                new[] { FormHost.WriteFile("large.bin", new byte[2080769]), "文件太大 ！", "读取Bin文件错误 ！" },
                new[] { FormHost.WriteFile("locked.bin", FormHost.Pattern(40)), "读取Bin文件错误 ！" },
            };
            string good = FormHost.WriteFile("good.bin", FormHost.Pattern(40));
            // Holding locked.bin open with FileShare.None for the whole loop makes reading it
            // fail, which produces the read-error case.
            using (new FileStream(cases[3][0], FileMode.Open, FileAccess.Read, FileShare.None))
            foreach (string[] broken in cases)
            {
                using (FormHost host = new FormHost())
                {
                    // A good file is opened first so the test can check that a failed open leaves
                    // its name in place.
                    host.Call("OpenBinorHexFile", good);
                    // The broken open runs on another thread because its message boxes are modal
                    // and block, while this thread answers each one with OK.
                    Thread open = new Thread(() => host.Call("OpenBinorHexFile", broken[0]));
                    open.Start();
                    foreach (string message in broken.Skip(1))
                    {
                        Assert.Equal(message, FormHost.AnswerMessageBox(DialogResult.OK));
                    }
                    // Once its boxes are answered, the open must finish within ten seconds.
                    Assert.True(open.Join(10000));
                    // The form's mIsOpenFile flag is expected to be false after the failure, even
                    // though good.bin was open, while the name box still shows good.
                    Assert.False(host.Control<bool>("mIsOpenFile"));
                    Assert.Equal("good", host.Text("mTextFileName"));
                }
            }
        }
    }
}
