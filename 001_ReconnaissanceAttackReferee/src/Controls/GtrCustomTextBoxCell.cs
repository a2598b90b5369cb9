/*
 * A numeric-only text box built on GtrTextBoxEx that acts as a custom grid cell. SetBindSource
 * binds InputText to an int field of a row object. On every TextChanged the binding is written
 * back first and RowCustomEvent named "TextChanged" is raised after, so row handlers see the field
 * already updated.
 */
using GtrControls.Controls.Interface;
using GtrControls.Controls.Models;
using System;
using System.Drawing;
using System.Windows.Forms;
using GtrControls.Controls;
namespace ReconnaissanceAttackReferee.Controls
{
    public partial class GtrCustomTextBoxCell: GtrTextBoxEx, IDataGridViewCustomCell
    {


        public event DataGridViewRowCustomEventHandler RowCustomEvent;
        private Binding _binding;
        public object m_dataSource;
        public object DataSource
        {
            get
            {
                return m_dataSource;
            }

            set
            {
                m_dataSource = value;
            }
        }

        public GtrCustomTextBoxCell()
        {
            InitializeComponent();
            this.TextChanged += GtrTextBoxCell_TextChanged;
            this.IsShowClearBtn = false;
            this.RectWidth = 3;
            this.FocusBorderColor = Color.FromArgb(92, 134, 180);
            this.Margin = new Padding(5);//文本框外边距
            this.InputType = TextInputType.OnlyNumber;
        }


        private void GtrTextBoxCell_TextChanged(object sender, EventArgs e)
        {
            // Nothing is written until SetBindSource has bound a non-null object.
            if (_binding != null)
            {
                _binding.WriteValue();
            }

            if (RowCustomEvent != null)
            {
                RowCustomEvent(this, new DataGridViewRowCustomEventArgs()
                {
                    EventName = "TextChanged",
                    Data = e
                });
            }
        }

        /// <summary>
        /// 绑定控件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="item"></param>
        public void SetBindSource(Object obj, DataGridViewColumnEntity item)
        {
            DataSource = obj;
            if (DataSource != null)
            {
                //控件数据绑定
                _binding = new System.Windows.Forms.Binding("InputText", DataSource, item.DataField, true, DataSourceUpdateMode.OnPropertyChanged);
                // Format turns the field into text for InputText, and Parse turns that text back
                // into an Int32 before it is stored.
                _binding.Format += Binding_Format;
                _binding.Parse += Binding_Parse;
                this.DataBindings.Add(_binding);
            }
        }

        private void Binding_Parse(object sender, ConvertEventArgs e)
        {
            // When the value is text that is not a whole number, an empty box included,
            // Convert.ToInt32 throws. A null value gives 0.
            e.Value = Convert.ToInt32(e.Value);
        }

        private void Binding_Format(object sender, ConvertEventArgs e)
        {
            // The bound field must not be null, since ToString is called on it directly. For
            // example, 12 is shown as "12".
            e.Value =e.Value.ToString();
        }
    }
}
