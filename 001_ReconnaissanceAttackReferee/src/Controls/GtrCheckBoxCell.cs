/*
 * Draws a check box as a zoomed background image on an inner panel and lets it act as a custom
 * grid cell. A mouse press on the control or on the panel flips Checked. The setter picks one of
 * four images by checked and enabled state and raises CheckedChangeEvent, which the constructor's
 * handler forwards as RowCustomEvent named "CheckedChangeEvent". SetBindSource ties Checked to an
 * int field of a row object, and each click then writes the new value back.
 */
using GtrControls.Controls.Interface;
using GtrControls.Controls.Models;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ReconnaissanceAttackReferee.Controls
{
    public partial class GtrCheckBoxCell : UserControl, IDataGridViewCustomCell
    {

        /// <summary>
        /// Raised after each real change of Checked, including changes made by the binding. Data
        /// carries CheckedChangeEvent's EventArgs, which are null here.
        /// </summary>
        public event DataGridViewRowCustomEventHandler RowCustomEvent;
        [Description("选中改变事件"), Category("自定义")]
        public event EventHandler CheckedChangeEvent;
        public object m_dataSource;



        private bool _checked = false;


        [Description("是否选中"), Category("自定义")]
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                // Assigning the current value returns silently, with no image change and no event.
                if (_checked != value)
                {
                    _checked = value;
                    if (this.Enabled)
                    {
                        if (_checked)
                        {
                            this.panel1.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.checkbox1;
                        }
                        else
                        {
                            this.panel1.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.checkbox0;
                        }
                    }
                    else
                    {
                        if (_checked)
                        {
                            this.panel1.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.checkbox10;
                        }
                        else
                        {
                            this.panel1.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.checkbox00;
                        }
                    }
                    if (CheckedChangeEvent != null) CheckedChangeEvent(this, null);
                }

            }
        }

        /// <summary>
        /// Hides base.Enabled rather than overriding it, so the image refreshes only when Enabled
        /// is set through a GtrCheckBoxCell-typed reference.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {

                base.Enabled = value;
                if (value)
                {
                    if (_checked)
                    {
                        this.panel1.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.checkbox1;
                    }
                    else
                    {
                        this.panel1.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.checkbox0;
                    }
                }
                else
                {
                    if (_checked)
                    {
                        this.panel1.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.checkbox10;
                    }
                    else
                    {
                        this.panel1.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.checkbox00;
                    }
                }

            }
        }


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



        public GtrCheckBoxCell()
        {
            InitializeComponent();
            this.MouseDown += CheckBox_MouseDown;
            // The panel covers the middle of the control and gets its own mouse events, so both
            // are hooked. Any mouse button toggles.
            this.panel1.MouseDown += CheckBox_MouseDown;
            this.CheckedChangeEvent += GtrCheckBoxCell_CheckedChangeEvent;

        }

        private void GtrCheckBoxCell_CheckedChangeEvent(object sender, EventArgs e)
        {
            if (RowCustomEvent != null)
            {
                RowCustomEvent(this, new DataGridViewRowCustomEventArgs() { EventName = "CheckedChangeEvent", Data = e });
            }
        }

        private void CheckBox_MouseDown(object sender, MouseEventArgs e)
        {
            // The setter raises the change events before WriteValue below, so row handlers run
            // while the bound field still holds the old value.
            this.Checked = (!this._checked);
            // The control has no CheckedChanged event, so the binding cannot notice the change by
            // itself and is pushed here. Until SetBindSource has bound a non-null object, nothing
            // is written.
            if (_binding != null)
            {
                _binding.WriteValue();
            }
        }



        System.Windows.Forms.Binding _binding;
        /// <summary>
        /// Binds only when obj is not null. Call it once per control, since DataBindings rejects a
        /// second binding to Checked.
        /// </summary>
        public void SetBindSource(Object obj, DataGridViewColumnEntity item)
        {
            DataSource = obj;
            if (DataSource != null)
            {
                //控件数据绑定
                _binding = new System.Windows.Forms.Binding("Checked", DataSource, item.DataField, true, DataSourceUpdateMode.OnPropertyChanged);
                _binding.Format += Binding_Format;
                _binding.Parse += Binding_Parse;
                DataBindings.Add(_binding);
            }
        }
        private void Binding_Parse(object sender, ConvertEventArgs e)
        {
            e.Value = ((bool)(e.Value)) ? 1 : 0;
        }
        private void Binding_Format(object sender, ConvertEventArgs e)
        {
            // Only 1 shows checked; 0 or 2 show unchecked. The cast needs a boxed int, so a long,
            // null or DBNull field throws. Parse above stores true as 1 and false as 0.
            e.Value = (int)e.Value == 1;
        }
    }
}
