// Stand-in for the TX.Framework.WindowUI control library, which no package registry serves.
// Only the members that Form1 and its designer use, each built on the WinForms control of its kind.
using System.Drawing;
using System.Windows.Forms;

namespace TX.Framework.WindowUI
{
    /// <summary>
    /// Gives each control the properties its forms set, on the WinForms control of its kind:
    /// TXGroupBox and TXTextBox redraw on resize and paint a one-pixel rectangle in BorderColor,
    /// and TXTextBox wraps a borderless docked TextBox for PasswordChar and Text, while
    /// CornerRadius, BorderStyle, Image, ImageSize, Required and HeightLightBolorColor are stored
    /// but never read.
    /// </summary>
    public enum EnumBorderStyle
    {
        QQStyle
    }
}

namespace TX.Framework.WindowUI.Controls
{
    public class TXButton : Button
    {
        public int CornerRadius { get; set; }
    }

    /// <summary>
    /// A group box whose border and caption are drawn with BorderColor, CaptionColor and CaptionFont.
    /// </summary>
    public class TXGroupBox : GroupBox
    {
        public TXGroupBox()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public EnumBorderStyle BorderStyle { get; set; }
        public Color CaptionColor { get; set; } = SystemColors.ControlText;
        public Font CaptionFont { get; set; }
        public int CornerRadius { get; set; }
        public int TextMargin { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Font font = CaptionFont ?? Font;
            Size caption = TextRenderer.MeasureText(Text, font);
            int top = caption.Height / 2;
            using (Pen pen = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, top, Width - 1, Height - top - 1);
            }
            if (Text.Length > 0)
            {
                Rectangle bounds = new Rectangle(TextMargin, 0, caption.Width, caption.Height);
                Color back = BackColor.A == 255 || Parent == null ? BackColor : Parent.BackColor;
                using (SolidBrush brush = new SolidBrush(back))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
                TextRenderer.DrawText(e.Graphics, Text, font, bounds, CaptionColor);
            }
        }
    }

    /// <summary>
    /// A bordered one-line text box; it takes a transparent BackColor around its white edit field.
    /// </summary>
    public class TXTextBox : Control
    {
        private readonly TextBox mTextBox = new TextBox();

        public TXTextBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            mTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            mTextBox.BackColor = SystemColors.Window;
            mTextBox.Dock = DockStyle.Fill;
            Controls.Add(mTextBox);
        }

        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public int CornerRadius { get; set; }
        public Color HeightLightBolorColor { get; set; }
        public Image Image { get; set; }
        public Size ImageSize { get; set; }
        public bool Required { get; set; }

        public char PasswordChar
        {
            get { return mTextBox.PasswordChar; }
            set { mTextBox.PasswordChar = value; }
        }

        public override string Text
        {
            get { return mTextBox.Text; }
            set { mTextBox.Text = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen pen = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            base.OnPaint(e);
        }
    }
}
