// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GtrControls.Controls.Utils;

namespace GtrControls.Controls
{
    /// <summary>A container painting a filled rectangle (rounded when IsRadius) with an optional border.</summary>
    public class GtrControlBase : UserControl
    {
        private int _conerRadius = 10;
        private bool _isRadius;
        private bool _isShowRect;
        private Color _rectColor = Color.FromArgb(220, 220, 220);
        private int _rectWidth = 1;
        private Color _fillColor = Color.Transparent;

        public GtrControlBase()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }

        [DefaultValue(10)]
        public int ConerRadius { get => _conerRadius; set { _conerRadius = Math.Max(0, value); Invalidate(); } }

        [DefaultValue(false)]
        public bool IsRadius { get => _isRadius; set { _isRadius = value; Invalidate(); } }

        [DefaultValue(false)]
        public bool IsShowRect { get => _isShowRect; set { _isShowRect = value; Invalidate(); } }

        public Color RectColor { get => _rectColor; set { _rectColor = value; Invalidate(); } }

        [DefaultValue(1)]
        public int RectWidth { get => _rectWidth; set { _rectWidth = Math.Max(0, value); Invalidate(); PerformLayout(); } }

        public virtual Color FillColor { get => _fillColor; set { _fillColor = value; Invalidate(); } }

        /// <summary>The border's colour now (GtrTextBoxEx changes it while focused).</summary>
        protected virtual Color CurrentBorderColor => RectColor;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var border = IsShowRect ? RectWidth : 0;
            var half = border / 2f;
            var rect = new RectangleF(half, half, Width - 1 - border, Height - 1 - border);
            if (rect.Width <= 0 || rect.Height <= 0) return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var path = ControlHelper.RoundRect(rect, IsRadius ? ConerRadius : 0))
            {
                if (FillColor.A > 0)
                    using (var brush = new SolidBrush(FillColor)) e.Graphics.FillPath(brush, path);
                if (border > 0)
                    using (var pen = new Pen(CurrentBorderColor, border)) e.Graphics.DrawPath(pen, path);
            }
        }
    }
}
