// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using GtrControls.Controls.Interface;
using GtrControls.Controls.Models;
using GtrControls.Controls.Utils;

namespace GtrControls.Controls
{
    /// <summary>
    /// The grid's default row: text cells are painted from the item's DataField properties (and
    /// repainted on its PropertyChanged); custom cells are child controls bound with SetBindSource.
    /// </summary>
    public class GtrDataGridViewRow : UserControl, IDataGridViewRow
    {
        private readonly CheckBox _check = new CheckBox { Visible = false, BackColor = Color.Transparent };
        private readonly List<Control> _cells = new List<Control>(); // null for a text cell
        private List<DataGridViewColumnEntity> _columns = new List<DataGridViewColumnEntity>();
        private object _dataSource;
        private bool _isSelected, _isShowCheckBox;
        private static readonly Color SelectedBackColor = Color.FromArgb(204, 226, 247);

        public event EventHandler RowClick;
        public event EventHandler CheckedChanged;
        public event DataGridViewRowCustomEventHandler RowCustomEvent;

        public GtrDataGridViewRow()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false); // a click must not move the focus into a cell
            _check.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this, e);
            Controls.Add(_check);
        }

        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (_dataSource is INotifyPropertyChanged old) old.PropertyChanged -= Item_PropertyChanged;
                _dataSource = value;
                if (_dataSource is INotifyPropertyChanged now) now.PropertyChanged += Item_PropertyChanged;
                Invalidate();
            }
        }

        public int RowIndex { get; set; }

        public List<DataGridViewColumnEntity> Columns
        {
            get => _columns;
            set => _columns = value ?? new List<DataGridViewColumnEntity>();
        }

        public bool IsShowCheckBox
        {
            get => _isShowCheckBox;
            set { _isShowCheckBox = _check.Visible = value; PerformLayout(); Invalidate(); }
        }

        public bool IsChecked { get => _check.Checked; set => _check.Checked = value; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                if (value) BackColor = SelectedBackColor; else ResetBackColor();
                Invalidate();
            }
        }

        public void BindingCellData()
        {
            foreach (var cell in _cells) cell?.Dispose();
            _cells.Clear();
            foreach (var column in Columns)
            {
                Control cell = null;
                if (column.CustomCellType != null)
                {
                    cell = Activator.CreateInstance(column.CustomCellType) as Control;
                    if (!(cell is IDataGridViewCustomCell custom))
                        throw new InvalidOperationException(column.CustomCellType + " is not a Control implementing IDataGridViewCustomCell.");
                    custom.SetBindSource(DataSource, column);
                    var customEvent = cell.GetType().GetEvent("RowCustomEvent");
                    if (customEvent?.EventHandlerType == typeof(DataGridViewRowCustomEventHandler))
                        customEvent.AddEventHandler(cell, new DataGridViewRowCustomEventHandler((s, e) => RowCustomEvent?.Invoke(this, e)));
                    Controls.Add(cell);
                }
                _cells.Add(cell);
            }
            PerformLayout();
            Invalidate();
        }

        public void ReloadCells()
        {
            foreach (var cell in _cells)
                if (cell != null)
                    foreach (Binding binding in cell.DataBindings) binding.ReadValue();
            Invalidate();
        }

        /// <summary>The bounds of each column (the check box column left out).</summary>
        private IEnumerable<Rectangle> CellBounds()
        {
            var x = IsShowCheckBox ? GtrDataGridView.CheckBoxColumnWidth : 0;
            foreach (var width in ControlHelper.ColumnWidths(Columns, Width - x))
            {
                yield return new Rectangle(x, 0, width, Height);
                x += width;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var size = Math.Min(16, Height);
            _check.SetBounds((GtrDataGridView.CheckBoxColumnWidth - size) / 2, (Height - size) / 2, size, size);
            var i = 0;
            foreach (var bounds in CellBounds())
            {
                var cell = _cells.Count > i ? _cells[i] : null;
                if (cell != null)
                {
                    var m = cell.Margin;
                    cell.SetBounds(bounds.X + m.Left, m.Top, Math.Max(1, bounds.Width - m.Horizontal), Math.Max(1, Height - m.Vertical));
                }
                i++;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            using (var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                var i = 0;
                foreach (var bounds in CellBounds())
                {
                    if (_cells.Count > i && _cells[i] == null && DataSource != null)
                    {
                        var property = DataSource.GetType().GetProperty(Columns[i].DataField ?? "");
                        var text = property?.GetValue(DataSource, null)?.ToString() ?? "";
                        g.DrawString(text, Font, brush, new RectangleF(bounds.X + 8, 0, Math.Max(0, bounds.Width - 8), Height), format);
                    }
                    i++;
                }
            }
            using (var pen = new Pen(Color.FromArgb(230, 230, 230))) g.DrawLine(pen, 0, Height - 1, Width, Height - 1);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left) RowClick?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsDisposed) return;
            if (!InvokeRequired) Invalidate();
            else if (IsHandleCreated) BeginInvoke(new MethodInvoker(Invalidate));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) DataSource = null;
            base.Dispose(disposing);
        }
    }
}
