// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using GtrControls.Controls.Interface;
using GtrControls.Controls.Models;
using GtrControls.Controls.Utils;

namespace GtrControls.Controls
{
    /// <summary>
    /// A list of row controls (RowType, one per item of DataSource) under a painted header of Columns.
    /// A click on a row (outside its custom cells) selects it and raises ItemClick. Rows scroll with a
    /// scroll bar and the mouse wheel. Padding is not used: the header takes the top HeadHeight pixels.
    /// </summary>
    public class GtrDataGridView : UserControl
    {
        /// <summary>Width of the check box column shown when IsShowCheckBox.</summary>
        public const int CheckBoxColumnWidth = 30;

        private readonly Panel _body = new Panel();
        private readonly VScrollBar _scroll = new VScrollBar { Visible = false };
        private List<DataGridViewColumnEntity> _columns;
        private object _dataSource;
        private Type _rowType = typeof(GtrDataGridViewRow);
        private bool _isShowCheckBox, _isShowHead = true;
        private int _headHeight = 40, _headPadingLeft, _rowHeight = 40, _offset;
        private Color _headTextColor = Color.Black;

        public event EventHandler<DataGridViewEventArgs> ItemClick;

        /// <summary>A custom cell's RowCustomEvent; the sender is the row (IDataGridViewRow).</summary>
        public event DataGridViewRowCustomEventHandler RowCustomEvent;

        public GtrDataGridView()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false); // a click must not move the focus into a cell
            _scroll.ValueChanged += (s, e) => { _offset = _scroll.Value; LayoutRows(); };
            _body.MouseWheel += (s, e) => OnMouseWheel(e);
            Controls.Add(_body);
            Controls.Add(_scroll);
            Size = new Size(400, 300);
        }

        public List<DataGridViewColumnEntity> Columns
        {
            get => _columns;
            set { _columns = value; BuildRows(); }
        }

        /// <summary>A list (any IEnumerable) of items; one row each.</summary>
        public object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; BuildRows(); }
        }

        public List<IDataGridViewRow> Rows { get; } = new List<IDataGridViewRow>();

        public IDataGridViewRow SelectRow { get; private set; }

        /// <summary>The checked rows when IsShowCheckBox, else the selected row (if any).</summary>
        public List<IDataGridViewRow> SelectRows => IsShowCheckBox
            ? Rows.Where(r => r.IsChecked).ToList()
            : SelectRow == null ? new List<IDataGridViewRow>() : new List<IDataGridViewRow> { SelectRow };

        /// <summary>The row control type: a Control implementing IDataGridViewRow.</summary>
        public Type RowType
        {
            get => _rowType;
            set
            {
                value = value ?? typeof(GtrDataGridViewRow);
                if (!typeof(Control).IsAssignableFrom(value) || !typeof(IDataGridViewRow).IsAssignableFrom(value))
                    throw new ArgumentException("RowType must be a Control implementing IDataGridViewRow.");
                _rowType = value;
                BuildRows();
            }
        }

        public bool IsShowCheckBox
        {
            get => _isShowCheckBox;
            set { _isShowCheckBox = value; foreach (var row in Rows) row.IsShowCheckBox = value; Invalidate(); }
        }

        public bool IsShowHead { get => _isShowHead; set { _isShowHead = value; LayoutRows(); } }
        public int HeadHeight { get => _headHeight; set { _headHeight = Math.Max(0, value); LayoutRows(); } }
        public int HeadPadingLeft { get => _headPadingLeft; set { _headPadingLeft = value; Invalidate(); } }
        public Color HeadTextColor { get => _headTextColor; set { _headTextColor = value; Invalidate(); } }
        public int RowHeight { get => _rowHeight; set { _rowHeight = Math.Max(1, value); LayoutRows(); } }

        /// <summary>Selects the row and raises ItemClick, as a click does; an index out of range does nothing.</summary>
        public void SelectRowByIndex(int index)
        {
            if (index < 0 || index >= Rows.Count) return;
            Select(Rows[index]);
            ItemClick?.Invoke(this, new DataGridViewEventArgs { RowIndex = index });
        }

        public void Next() => SelectRowByIndex(SelectRow == null ? 0 : SelectRow.RowIndex + 1);

        public void Previous() => SelectRowByIndex(SelectRow == null ? 0 : SelectRow.RowIndex - 1);

        /// <summary>Shows the items' current values; rebuilds the rows if the list's items changed.</summary>
        public void ReloadSource()
        {
            var items = (_dataSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            if (items.Count == Rows.Count && items.Where((item, i) => ReferenceEquals(item, Rows[i].DataSource)).Count() == items.Count)
            {
                foreach (var row in Rows) row.ReloadCells();
                return;
            }
            var selected = SelectRow?.RowIndex ?? -1;
            BuildRows();
            if (selected >= 0 && selected < Rows.Count) Select(Rows[selected]);
        }

        private void Select(IDataGridViewRow row)
        {
            if (SelectRow != null) SelectRow.IsSelected = false;
            SelectRow = row;
            row.IsSelected = true;
            ScrollIntoView(row.RowIndex);
        }

        private void BuildRows()
        {
            SuspendLayout();
            foreach (var row in Rows) ((Control)row).Dispose();
            Rows.Clear();
            SelectRow = null;
            _offset = 0;
            var controls = new List<Control>();
            if (_dataSource is IEnumerable items)
                foreach (var item in items)
                {
                    var row = (IDataGridViewRow)Activator.CreateInstance(RowType);
                    var control = (Control)row;
                    control.Height = RowHeight;
                    row.RowIndex = Rows.Count;
                    row.Columns = _columns ?? new List<DataGridViewColumnEntity>();
                    row.IsShowCheckBox = IsShowCheckBox;
                    row.DataSource = item;
                    row.BindingCellData();
                    row.RowClick += (s, e) => SelectRowByIndex(((IDataGridViewRow)s).RowIndex);
                    row.CheckedChanged += (s, e) => Invalidate();
                    row.RowCustomEvent += (s, e) => RowCustomEvent?.Invoke(s, e);
                    control.MouseWheel += (s, e) => OnMouseWheel(e);
                    Rows.Add(row);
                    controls.Add(control);
                }
            _body.Controls.AddRange(controls.ToArray());
            ResumeLayout(false);
            LayoutRows();
            Invalidate();
        }

        private void LayoutRows()
        {
            var top = IsShowHead ? HeadHeight : 0;
            var height = Math.Max(0, Height - top);
            var total = Rows.Count * RowHeight;
            var needScroll = total > height && height > 0;
            var scrollWidth = needScroll ? SystemInformation.VerticalScrollBarWidth : 0;
            _offset = Math.Max(0, Math.Min(_offset, total - height));
            _body.SetBounds(0, top, Math.Max(0, Width - scrollWidth), height);
            _scroll.Visible = needScroll;
            if (needScroll)
            {
                _scroll.SetBounds(Width - scrollWidth, top, scrollWidth, height);
                _scroll.Maximum = total - 1;
                _scroll.LargeChange = height;
                _scroll.SmallChange = RowHeight;
                if (_scroll.Value != _offset) _scroll.Value = _offset; // comes back through ValueChanged
            }
            _body.SuspendLayout();
            for (var i = 0; i < Rows.Count; i++)
                ((Control)Rows[i]).SetBounds(0, i * RowHeight - _offset, _body.Width, RowHeight);
            _body.ResumeLayout(false);
            Invalidate();
        }

        private void ScrollIntoView(int index)
        {
            var y = index * RowHeight;
            if (y < _offset) _offset = y;
            else if (y + RowHeight > _offset + _body.Height) _offset = y + RowHeight - _body.Height;
            LayoutRows();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutRows();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            _offset -= e.Delta / 120 * RowHeight;
            LayoutRows();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (IsShowCheckBox && IsShowHead && e.Y < HeadHeight && e.X < CheckBoxColumnWidth && Rows.Count > 0)
            {
                var check = !Rows.All(r => r.IsChecked);
                foreach (var row in Rows) row.IsChecked = check;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsShowHead || HeadHeight <= 0) return;
            var g = e.Graphics;
            var x = 0;
            if (IsShowCheckBox)
            {
                var all = Rows.Count > 0 && Rows.All(r => r.IsChecked);
                ControlPaint.DrawCheckBox(g, (CheckBoxColumnWidth - 16) / 2, (HeadHeight - 16) / 2, 16, 16,
                    all ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                x = CheckBoxColumnWidth;
            }
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            using (var font = new Font(Font, FontStyle.Bold))
            using (var brush = new SolidBrush(Enabled ? HeadTextColor : SystemColors.GrayText))
            using (var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                var widths = ControlHelper.ColumnWidths(_columns, _body.Width - x);
                for (var i = 0; i < widths.Length; i++)
                {
                    var left = x + 8 + HeadPadingLeft;
                    g.DrawString(_columns[i].HeadText ?? "", font, brush, new RectangleF(left, 0, Math.Max(0, x + widths[i] - left), HeadHeight), format);
                    x += widths[i];
                }
            }
            using (var pen = new Pen(Color.FromArgb(220, 220, 220))) g.DrawLine(pen, 0, HeadHeight - 1, Width, HeadHeight - 1);
        }
    }
}
