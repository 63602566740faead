// Stand-in for the CCWin.SkinControl control library, which no package registry serves.
// Only the members that Form1's designer uses, each built on the WinForms control of its kind.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// A combo box that draws its own items, as the designer sets DrawMode OwnerDrawFixed.
    /// </summary>
    public class SkinComboBox : ComboBox
    {
        /// <summary>
        /// This stub stores WaterText but never draws it, so an empty box shows no hint text,
        /// unlike the CCWin control, which paints it as watermark text while the box is empty.
        /// </summary>
        public string WaterText { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                bool selected = (e.State & DrawItemState.Selected) != 0;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds,
                    selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public enum TextDisplayModes
    {
        Text
    }

    /// <summary>
    /// A ring of turning circles with its Text in the middle, while it is visible.
    /// </summary>
    public class SkinProgressIndicator : Control
    {
        private readonly Timer mTimer = new Timer();
        private int mFirstCircle;

        public SkinProgressIndicator()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw, true);
            mTimer.Tick += delegate
            {
                mFirstCircle = (mFirstCircle + 1) % Math.Max(NumberOfCircles, 1);
                Invalidate();
            };
        }

        public int AnimationSpeed { get; set; } = 100;
        public bool AutoStart { get; set; }
        public Color CircleColor { get; set; } = Color.Gray;
        public float CircleSize { get; set; } = 1F;
        public int NumberOfCircles { get; set; } = 8;
        public int NumberOfVisibleCircles { get; set; } = 8;
        public float Percentage { get; set; }
        public bool ShowText { get; set; }
        public TextDisplayModes TextDisplay { get; set; }

        protected override void OnVisibleChanged(EventArgs e)
        {
            mTimer.Interval = Math.Max(AnimationSpeed, 1);
            mTimer.Enabled = AutoStart && Visible;
            base.OnVisibleChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            float ring = Math.Min(Width, Height) / 2F;
            float circle = ring * CircleSize / 4F;
            float radius = ring - circle;
            for (int i = 0; i < NumberOfVisibleCircles && NumberOfCircles > 0; i++)
            {
                double angle = 2 * Math.PI * ((mFirstCircle + i) % NumberOfCircles) / NumberOfCircles;
                float x = Width / 2F + radius * (float)Math.Cos(angle) - circle / 2;
                float y = Height / 2F + radius * (float)Math.Sin(angle) - circle / 2;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(255 * (i + 1) / NumberOfVisibleCircles, CircleColor)))
                {
                    e.Graphics.FillEllipse(brush, x, y, circle, circle);
                }
            }
            if (ShowText && TextDisplay == TextDisplayModes.Text)
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
