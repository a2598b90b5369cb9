// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System.Drawing;
using System.Windows.Forms;

namespace GtrControls.Controls
{
    /// <summary>A horizontal line; BackColor is its colour, Height its thickness.</summary>
    public class GtrSplitLine_H : Control
    {
        public GtrSplitLine_H()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            BackColor = Color.FromArgb(232, 232, 232);
            Size = new Size(100, 1);
        }
    }

    /// <summary>A vertical line; BackColor is its colour, Width its thickness.</summary>
    public class GtrSplitLine_V : Control
    {
        public GtrSplitLine_V()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            BackColor = Color.FromArgb(232, 232, 232);
            Size = new Size(1, 100);
        }
    }
}
