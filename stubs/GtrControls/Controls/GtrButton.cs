// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using GtrControls.Controls.Utils;

namespace GtrControls.Controls
{
    /// <summary>
    /// A GtrImgButton with a text drawn in its middle. BtnEnable = false shows DisableImage, greys the
    /// text (BtnForeColorDisable) and stops BtnClick, without disabling the control.
    /// </summary>
    public class GtrButton : GtrImgButton
    {
        private string _btnText = "";
        private Font _btnFont = ControlHelper.CreateFont(12f, FontStyle.Bold);
        private Color _btnForeColor = Color.White;
        private Color _btnForeColorEnter = Color.White;
        private Color _btnForeColorDisable = Color.Gray;
        private bool _btnEnable = true;

        /// <summary>Raised on a click while BtnEnable (and Enabled) is true.</summary>
        public event EventHandler BtnClick;

        public string BtnText { get => _btnText; set { _btnText = value ?? ""; Invalidate(); } }
        public Font BtnFont { get => _btnFont; set { _btnFont = value ?? _btnFont; Invalidate(); } }
        public Color BtnForeColor { get => _btnForeColor; set { _btnForeColor = value; Invalidate(); } }
        public Color BtnForeColorEnter { get => _btnForeColorEnter; set { _btnForeColorEnter = value; Invalidate(); } }
        public Color BtnForeColorDisable { get => _btnForeColorDisable; set { _btnForeColorDisable = value; Invalidate(); } }
        public bool BtnEnable { get => _btnEnable; set { _btnEnable = value; ShowStateImage(); } }

        protected override bool IsActive => base.IsActive && BtnEnable;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (IsActive) BtnClick?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BtnText.Length == 0) return;
            var color = !IsActive ? BtnForeColorDisable : IsMouseOver ? BtnForeColorEnter : BtnForeColor;
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                e.Graphics.DrawString(BtnText, BtnFont, brush, ClientRectangle, format);
        }
    }
}
