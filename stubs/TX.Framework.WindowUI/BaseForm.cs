// Stand-in for the TX.Framework.WindowUI control library, which no package registry serves.
// Only the members that Form1 and its designer use, built on the WinForms Form.
using System;
using System.Windows.Forms;

namespace TX.Framework.WindowUI.Forms
{
    public class BaseForm : Form
    {
        private string mCloseNotice;
        private Form mCloseNoticeForm;
        private bool mResizeEnable = true;

        public int CornerRadius { get; set; }

        /// <summary>
        /// false: the window can be neither resized nor maximised.
        /// </summary>
        public bool ResizeEnable
        {
            get { return mResizeEnable; }
            set
            {
                mResizeEnable = value;
                FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
                MaximizeBox = value;
            }
        }

        /// <summary>
        /// Before the window closes, asks the notice with Yes and No, in front of form.
        /// </summary>
        public void SetCloseNoticeBeforeClose(string notice, Form form)
        {
            mCloseNotice = notice;
            mCloseNoticeForm = form;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // On No the window stays and the FormClosing handlers are not raised.
            if (mCloseNotice != null && MessageBox.Show(mCloseNoticeForm, mCloseNotice, "提示",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Runs method while the window shows the wait cursor.
        /// </summary>
        public void Waiting(Action method)
        {
            Cursor cursor = Cursor;
            Cursor = Cursors.WaitCursor;
            try
            {
                method();
            }
            finally
            {
                Cursor = cursor;
            }
        }

        public void Warning(string text)
        {
            MessageBox.Show(this, text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void Info(string text)
        {
            MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void Error(string caption, string text)
        {
            MessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
