// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.Windows.Forms;

namespace GtrControls.Controls.Models
{
    /// <summary>One column of a GtrDataGridView.</summary>
    public class DataGridViewColumnEntity
    {
        /// <summary>Name of the item's property shown (or bound) in this column.</summary>
        public string DataField { get; set; }

        public string HeadText { get; set; }

        /// <summary>Pixels when WidthType is Absolute; otherwise a share of the width left by the absolute columns.</summary>
        public int Width { get; set; }

        public SizeType WidthType { get; set; } = SizeType.Absolute;

        /// <summary>A Control type implementing IDataGridViewCustomCell; null for a text cell.</summary>
        public Type CustomCellType { get; set; }
    }

    public class DataGridViewEventArgs : EventArgs
    {
        public int RowIndex { get; set; }
    }

    public class DataGridViewRowCustomEventArgs : EventArgs
    {
        public string EventName { get; set; }
        public object Data { get; set; }
    }

    public delegate void DataGridViewRowCustomEventHandler(object sender, DataGridViewRowCustomEventArgs e);
}
