// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using GtrControls.Controls.Models;

namespace GtrControls.Controls.Interface
{
    /// <summary>A cell control of a GtrDataGridView column whose CustomCellType is set.</summary>
    public interface IDataGridViewCustomCell
    {
        /// <summary>Called once after creation with the row's item and the cell's column.</summary>
        void SetBindSource(object sourceObj, DataGridViewColumnEntity column);
    }
}
