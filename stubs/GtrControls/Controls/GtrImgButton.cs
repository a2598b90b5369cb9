// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GtrControls.Controls
{
    /// <summary>
    /// A button made of images: EnableImage normally, MouseEnterImage on hover, MouseDownImage while
    /// pressed, DisableImage when disabled. A missing image leaves the one shown (BackgroundImage).
    /// Raises the ordinary Click.
    /// </summary>
    public class GtrImgButton : Control
    {
        private Image _enableImage, _disableImage, _mouseEnterImage, _mouseDownImage;

        public GtrImgButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Stretch;
            Size = new Size(100, 40);
        }

        public Image EnableImage { get => _enableImage; set { _enableImage = value; ShowStateImage(); } }
        public Image DisableImage { get => _disableImage; set { _disableImage = value; ShowStateImage(); } }
        public Image MouseEnterImage { get => _mouseEnterImage; set { _mouseEnterImage = value; ShowStateImage(); } }
        public Image MouseDownImage { get => _mouseDownImage; set { _mouseDownImage = value; ShowStateImage(); } }

        protected bool IsMouseOver { get; private set; }
        protected bool IsMouseDown { get; private set; }

        /// <summary>Whether the button takes clicks and shows its enabled images.</summary>
        protected virtual bool IsActive => Enabled;

        protected void ShowStateImage()
        {
            var image = !IsActive ? DisableImage
                : IsMouseDown ? MouseDownImage ?? MouseEnterImage ?? EnableImage
                : IsMouseOver ? MouseEnterImage ?? EnableImage
                : EnableImage;
            if (image != null && image != BackgroundImage) BackgroundImage = image;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            IsMouseOver = true;
            ShowStateImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            IsMouseOver = IsMouseDown = false;
            ShowStateImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) IsMouseDown = true;
            ShowStateImage();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            IsMouseDown = false;
            IsMouseOver = ClientRectangle.Contains(e.Location);
            ShowStateImage();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            IsMouseOver = IsMouseDown = false;
            ShowStateImage();
            base.OnEnabledChanged(e);
        }
    }
}
