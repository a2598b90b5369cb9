// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace GtrControls.Controls
{
    /// <summary>How the value's share of the ring is drawn.</summary>
    public enum ShowType { DotType, LineType }

    /// <summary>Whether the value is written in the core (InnerType) or not at all (NoneType).</summary>
    public enum ValueType { InnerType, NoneType }

    /// <summary>
    /// A dial: a disc of BackEllipseColor with a core disc of CoreEllipseColor; on the ring between
    /// them (ValueMargin from its edges, ValueWidth wide) the share Value/MaxValue, clockwise from the
    /// top, is drawn in ValueColor (dots or an arc), and the value is written in the core in ValueColor.
    /// Value is kept as set; it is clamped to 0..MaxValue only when drawn.
    /// </summary>
    public class GtrEllipseProcess : Control
    {
        private int _maxValue = 100, _value, _valueMargin = 2, _valueWidth = 20;
        private Color _backEllipseColor = Color.FromArgb(228, 231, 237);
        private Color _coreEllipseColor = Color.FromArgb(102, 102, 102);
        private Color _valueColor = Color.FromArgb(0, 150, 136);
        private bool _isShowCoreEllipseBorder;
        private ShowType _showType = ShowType.DotType;
        private ValueType _valueType = ValueType.InnerType;

        public GtrEllipseProcess()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            BackColor = Color.Transparent;
            Size = new Size(200, 200);
        }

        public int MaxValue { get => _maxValue; set { _maxValue = value; Invalidate(); } }
        public int Value { get => _value; set { _value = value; Invalidate(); } }
        public Color BackEllipseColor { get => _backEllipseColor; set { _backEllipseColor = value; Invalidate(); } }
        public Color CoreEllipseColor { get => _coreEllipseColor; set { _coreEllipseColor = value; Invalidate(); } }
        public Color ValueColor { get => _valueColor; set { _valueColor = value; Invalidate(); } }
        public bool IsShowCoreEllipseBorder { get => _isShowCoreEllipseBorder; set { _isShowCoreEllipseBorder = value; Invalidate(); } }
        public int ValueMargin { get => _valueMargin; set { _valueMargin = Math.Max(0, value); Invalidate(); } }
        public int ValueWidth { get => _valueWidth; set { _valueWidth = Math.Max(1, value); Invalidate(); } }
        public ShowType ShowType { get => _showType; set { _showType = value; Invalidate(); } }
        public ValueType ValueType { get => _valueType; set { _valueType = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(Width, Height) - 2;
            if (size <= 0) return;
            var outer = new RectangleF((Width - size) / 2f, (Height - size) / 2f, size, size);
            float ring = ValueWidth + 2f * ValueMargin;
            var core = RectangleF.Inflate(outer, -ring, -ring);
            var value = Math.Max(0, Math.Min(Value, MaxValue));
            var share = MaxValue > 0 ? (float)value / MaxValue : 0f;

            using (var brush = new SolidBrush(BackEllipseColor)) g.FillEllipse(brush, outer);
            if (core.Width > 0)
            {
                using (var brush = new SolidBrush(CoreEllipseColor)) g.FillEllipse(brush, core);
                if (IsShowCoreEllipseBorder)
                    using (var pen = new Pen(ValueColor, 1)) g.DrawEllipse(pen, core);
            }

            // The track runs along the middle of the ring.
            var track = RectangleF.Inflate(outer, -ValueMargin - ValueWidth / 2f, -ValueMargin - ValueWidth / 2f);
            if (track.Width > 0 && share > 0)
            {
                if (ShowType == ShowType.DotType)
                {
                    var radius = track.Width / 2f;
                    var count = Math.Max(12, (int)(Math.PI * track.Width / (ValueWidth * 1.6f)));
                    var shown = (int)Math.Ceiling(share * count - 0.001);
                    using (var brush = new SolidBrush(ValueColor))
                        for (var i = 0; i < shown; i++)
                        {
                            var angle = -Math.PI / 2 + 2 * Math.PI * i / count;
                            var cx = track.X + radius + radius * (float)Math.Cos(angle);
                            var cy = track.Y + radius + radius * (float)Math.Sin(angle);
                            g.FillEllipse(brush, cx - ValueWidth / 2f, cy - ValueWidth / 2f, ValueWidth, ValueWidth);
                        }
                }
                else
                {
                    using (var pen = new Pen(ValueColor, ValueWidth))
                        g.DrawArc(pen, track, -90, 360 * share);
                }
            }

            if (ValueType == ValueType.InnerType && core.Width > 4)
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                using (var font = new Font(Font.FontFamily, core.Height * 0.3f, FontStyle.Bold, GraphicsUnit.Pixel))
                using (var brush = new SolidBrush(ValueColor))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(value.ToString(), font, brush, core, format);
            }
        }
    }
}
