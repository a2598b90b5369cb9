using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ReconnaissanceAttackReferee.Utils
{
    /// <summary>
    /// Fits a form laid out at a design size to the screen: every control's bounds and font are
    /// recorded once, then scaled. The scales are design size / actual size, so callers divide a
    /// design value by them to get its size on screen.
    /// </summary>
    public class AutoSizeFormClass
    {
        private readonly List<(Control Control, Rectangle Bounds, Font Font)> _designControls =
            new List<(Control Control, Rectangle Bounds, Font Font)>();
        private Size _designSize;

        public float WidthScale { get; private set; } = 1f;
        public float HeightScale { get; private set; } = 1f;
        public float FontScale { get; private set; } = 1f;

        /// <summary>
        /// Records the design size and every control's bounds and font, parents before children.
        /// </summary>
        public void GetControlSize(Form form, int designWidth, int designHeight)
        {
            _designSize = new Size(designWidth, designHeight);
            _designControls.Clear();
            Record(form);
        }

        private void Record(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                _designControls.Add((control, control.Bounds, control.Font));
                Record(control);
            }
        }

        /// <summary>
        /// Sizes the form to its screen and scales the recorded controls; keepRatio uses one scale
        /// for both directions, scaleFont scales the fonts too.
        /// </summary>
        public void AutoScale(Form form, bool keepRatio, bool scaleFont)
        {
            var screen = Screen.FromControl(form).Bounds;
            WidthScale = (float)_designSize.Width / screen.Width;
            HeightScale = (float)_designSize.Height / screen.Height;
            if (keepRatio)
                WidthScale = HeightScale = Math.Max(WidthScale, HeightScale);
            FontScale = scaleFont ? Math.Max(WidthScale, HeightScale) : 1f;

            form.SuspendLayout();
            form.Bounds = new Rectangle(screen.Location,
                new Size((int)(_designSize.Width / WidthScale), (int)(_designSize.Height / HeightScale)));
            foreach (var (control, bounds, font) in _designControls)
            {
                control.Bounds = new Rectangle(MathLocation(bounds.Location, keepRatio),
                    new Size((int)(bounds.Width / WidthScale), (int)(bounds.Height / HeightScale)));
                if (scaleFont)
                    control.Font = new Font(font.FontFamily, font.Size / FontScale, font.Style, font.Unit,
                        font.GdiCharSet);
            }
            form.ResumeLayout();
        }

        /// <summary>
        /// A design point's place on the scaled form.
        /// </summary>
        public Point MathLocation(Point designPoint, bool keepRatio)
        {
            return new Point((int)(designPoint.X / WidthScale), (int)(designPoint.Y / HeightScale));
        }
    }
}
