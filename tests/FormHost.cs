using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorroTor.Tests
{
    /// <summary>
    /// Runs Form1 as Program does, on a UI thread of its own, and reaches its controls and
    /// handlers for the tests.
    /// </summary>
    public sealed class FormHost : IDisposable
    {
        public Form1 Form;
        public readonly ManualResetEvent Closed = new ManualResetEvent(false);
        private readonly Thread mUiThread;

        public FormHost()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            mUiThread = new Thread(() =>
            {
                // As Program.Main does; this also connects to the display before GDI+ starts.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Form = new Form1();
                Form.Shown += delegate { shown.Set(); };
                Application.Run(Form);
                Closed.Set();
            });
            mUiThread.SetApartmentState(ApartmentState.STA);
            mUiThread.Start();
            Assert.True(shown.WaitOne(30000), "Form1 was not shown; open: "
                + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Text)));
        }

        public T Control<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public T Ui<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        public string Text(string control)
        {
            return Ui(() => Control<Control>(control).Text);
        }

        /// <summary>
        /// Clicks without waiting, as the click may open a message box.
        /// </summary>
        public void Click(string button)
        {
            Form.BeginInvoke((Action)(() => Control<Button>(button).PerformClick()));
        }

        /// <summary>
        /// Calls a private method of Form1 on the thread that the program uses for it.
        /// </summary>
        public void Call(string method, params object[] args)
        {
            typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        /// <summary>
        /// Waits for a message box, answers it and returns its message.
        /// </summary>
        public static string AnswerMessageBox(DialogResult answer)
        {
            for (int i = 0; i < 300; i++)
            {
                Form box = null;
                try
                {
                    box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                }
                catch (InvalidOperationException)
                {
                    // the list changed while it was read
                }
                if (box != null && box.IsHandleCreated)
                {
                    string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.BeginInvoke((Action)(() => box.DialogResult = answer));
                    while (!box.IsDisposed && box.Visible)
                    {
                        Thread.Sleep(20);
                    }
                    return text;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no message box");
        }

        /// <summary>
        /// Writes a firmware file into the temp folder and returns its path.
        /// </summary>
        public static string WriteFile(string name, byte[] data)
        {
            string path = Path.Combine(Path.GetTempPath(), "NorroTor.Tests", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
            return path;
        }

        public static byte[] Pattern(int size)
        {
            return Enumerable.Range(0, size).Select(i => (byte)(i * 7 + 3)).ToArray();
        }

        /// <summary>
        /// One Intel HEX record with its checksum.
        /// </summary>
        public static string HexRecord(int type, int address, params byte[] data)
        {
            byte[] record = new byte[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
            byte checkSum = (byte)-record.Sum(b => b);
            return ":" + BitConverter.ToString(record).Replace("-", "") + checkSum.ToString("X2") + "\r\n";
        }

        public void WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Ui(condition))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            if (!Closed.WaitOne(0))
            {
                Form.BeginInvoke((Action)(() => Form.Dispose()));
            }
            mUiThread.Join(10000);
        }
    }
}
