// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GtrControls.Controls.Models;

namespace GtrControls.Controls.Utils
{
    public static class ControlHelper
    {
        private static string _fontName;

        /// <summary>True only inside a forms designer.</summary>
        public static bool IsDesignMode()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return true;
            using (var process = Process.GetCurrentProcess())
                return process.ProcessName.Equals("devenv", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Called on a left MouseDown: the window holding <paramref name="handle"/> follows the mouse
        /// until the left button is released. Plain managed polling, so it works under Mono/X11 too.
        /// </summary>
        public static void MoveWindow(IntPtr handle)
        {
            var control = Control.FromHandle(handle) ?? Control.FromChildHandle(handle);
            var form = control?.FindForm();
            if (form == null || form.WindowState != FormWindowState.Normal) return;
            if ((Control.MouseButtons & MouseButtons.Left) == 0) return;

            var start = Cursor.Position;
            var origin = form.Location;
            while ((Control.MouseButtons & MouseButtons.Left) != 0 && !form.IsDisposed && form.Visible)
            {
                var now = Cursor.Position;
                var location = new Point(origin.X + now.X - start.X, origin.Y + now.Y - start.Y);
                if (location != form.Location) form.Location = location;
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>A font of the first CJK family installed (微软雅黑 on Windows, WenQuanYi elsewhere).</summary>
        internal static Font CreateFont(float size, FontStyle style = FontStyle.Regular)
        {
            if (_fontName == null)
            {
                var installed = new HashSet<string>(FontFamily.Families.Select(f => f.Name));
                _fontName = new[] { "微软雅黑", "Microsoft YaHei", "WenQuanYi Micro Hei" }.FirstOrDefault(installed.Contains)
                            ?? FontFamily.GenericSansSerif.Name;
            }
            return new Font(_fontName, size, style);
        }

        internal static GraphicsPath RoundRect(RectangleF r, float radius)
        {
            var path = new GraphicsPath();
            var d = Math.Min(radius * 2, Math.Min(r.Width, r.Height));
            if (d < 2)
            {
                path.AddRectangle(r);
                return path;
            }
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>Pixel widths of the columns: Absolute ones as given, the others share the rest by their Width.</summary>
        internal static int[] ColumnWidths(IList<DataGridViewColumnEntity> columns, int total)
        {
            if (columns == null) return new int[0];
            var fixedWidth = columns.Where(c => c.WidthType == SizeType.Absolute).Sum(c => c.Width);
            float shares = columns.Where(c => c.WidthType != SizeType.Absolute).Sum(c => c.Width);
            var rest = Math.Max(0, total - fixedWidth);
            return columns.Select(c => c.WidthType == SizeType.Absolute ? c.Width
                : shares > 0 ? (int)(rest * c.Width / shares) : 0).ToArray();
        }
    }
}
