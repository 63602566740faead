/*
 * Appends coloured log entries. Each call separates the new entry from earlier text with a
 * newline, colours only the new text, restores the default colour and scrolls to the end.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>
    /// 日志输出框：按颜色追加日志
    /// </summary>
    public class LogRichTextBox : RichTextBox
    {
        /// <summary>
        /// 以指定颜色追加一行日志，已有内容时先换行，并滚动到最后
        /// </summary>
        public void AppendTextEx(string text, Color color)
        {
            if (this.TextLength > 0)
            {
                this.AppendText("\n");
            }
            // An empty selection at the end makes SelectionColor apply to the text appended next,
            // not to anything the user has selected.
            this.SelectionStart = this.TextLength;
            this.SelectionLength = 0;
            this.SelectionColor = color;
            this.AppendText(text);
            this.SelectionColor = this.ForeColor;
            this.ScrollToCaret();
        }
    }
}
