// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.Collections.Generic;
using GtrControls.Controls.Models;

namespace GtrControls.Controls.Interface
{
    /// <summary>What GtrDataGridView needs of a row; a RowType must be a Control implementing it.</summary>
    public interface IDataGridViewRow
    {
        /// <summary>Raised when the row's own surface is clicked (the grid then selects it).</summary>
        event EventHandler RowClick;

        /// <summary>Raised when the row's check box changes.</summary>
        event EventHandler CheckedChanged;

        /// <summary>Passes on a custom cell's RowCustomEvent; the sender is the row.</summary>
        event DataGridViewRowCustomEventHandler RowCustomEvent;

        object DataSource { get; set; }
        int RowIndex { get; set; }
        List<DataGridViewColumnEntity> Columns { get; set; }
        bool IsShowCheckBox { get; set; }
        bool IsChecked { get; set; }
        bool IsSelected { get; set; }

        /// <summary>Creates the cells for Columns and DataSource.</summary>
        void BindingCellData();

        /// <summary>Shows the item's current values again.</summary>
        void ReloadCells();
    }
}
