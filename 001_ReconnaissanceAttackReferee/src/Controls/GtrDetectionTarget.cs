/*
 * Shows a target as a stretched background image with a small check box panel in its lower right
 * corner. Status picks the background from three caller-supplied images, and Load puts NomalImage
 * in place when the control first loads. The check box stays hidden until AttackValid turns it on.
 * A press on it flips Checked, which swaps the box image by checked and enabled state and raises
 * CheckedChangeEvent; CheckedClickEvent follows. EnabledChanged redraws the box so it uses the
 * disabled-state images when the control is disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ReconnaissanceAttackReferee.Controls
{
    [DesignTimeVisible(true)]
    public partial class GtrDetectionTarget : UserControl
    {

        /// <summary>
        /// These three images start null and are used only by Status and Load, so assign them
        /// before setting Status.
        /// </summary>
        private Image nomalImage;
        private Image exposeImage;  //暴露状态背景图
        private Image unexposeImage;  //未暴露状态背景图


        [Browsable(true), Description("(常规隐藏)状态背景图")]
        public Image NomalImage { get{ return nomalImage; } set{ nomalImage = value; } }

        [Browsable(true), Description("(暴露)状态背景图")]
        public Image ExposeImage { get { return exposeImage; } set { exposeImage = value; } }

        [Browsable(true), Description("(未暴露)状态背景图")]
        public Image UnexposeImage { get { return unexposeImage; } set { unexposeImage = value; } }




        private Models.EnumTargetStatus status = Models.EnumTargetStatus.Nomal;

        [Description("目标状态"), Browsable(true), ToolboxItem(typeof(Models.EnumTargetStatus))]
        public Models.EnumTargetStatus Status { get { return status; } set
            {
                status = value;
                // Swaps only while some background is set. If the chosen image is null, the
                // background becomes null. From then on Status still stores the value but no
                // longer changes the picture until BackgroundImage is set again.
                if (this.BackgroundImage != null)
                {
                    // Unexposed maps to UnexposeImage, Exposed maps to ExposeImage, and every other
                    // value maps to NomalImage.
                    if (status == Models.EnumTargetStatus.Unexposed)
                    {
                        this.BackgroundImage = UnexposeImage;
                    }
                    else if (status == ReconnaissanceAttackReferee.Models.EnumTargetStatus.Exposed)
                    {
                        this.BackgroundImage = ExposeImage;
                    }
                    else
                    {
                        this.BackgroundImage = NomalImage;
                    }
                }
            } }



        /// <summary>
        /// Reads back panel1.Visible, which in WinForms is false while the control or any parent is
        /// hidden. It can therefore read false right after being set to true.
        /// </summary>
        [Description("是否可进行打击"), Category("自定义"), Browsable(false)]
        public bool AttackValid { get { return panel1.Visible; } set {panel1.Visible=  value; } }

        [Description("点击勾选框事件"), Category("自定义")]
        public event EventHandler CheckedClickEvent;
        [Description("选中改变事件"), Category("自定义")]
        public event EventHandler CheckedChangeEvent;

        //是否选中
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
                // Unchanged values return early, so CheckedChangeEvent fires only on a real
                // change.
                if (_checked == value)
                {
                    return;
                }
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



        public GtrDetectionTarget() 
        {
            InitializeComponent();
            this.Load += GtrDetectionTarget_Load;
            // The box image is redrawn from EnabledChanged rather than from a hidden Enabled
            // property, so it follows Enabled however it is set.
            this.EnabledChanged += GtrDetectionTarget_EnabledChanged;
            this.panel1.MouseDown += Panel1_MouseDown;
            // Overrides the designer's visible panel, so the box stays hidden until AttackValid
            // shows it.
            this.panel1.Visible = false;
        }


        private void Panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // Every press flips the value, so CheckedChangeEvent always fires first and
            // CheckedClickEvent second. Both are raised with null EventArgs.
            this.Checked = !this.Checked;
            if (CheckedClickEvent != null) CheckedClickEvent(this, null);
        }

        private void GtrDetectionTarget_EnabledChanged(object sender, EventArgs e)
        {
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
        }

        private void GtrDetectionTarget_Load(object sender, EventArgs e)
        {
            // Runs on first load and ignores Status, so a Status set before the control loads is
            // replaced by NomalImage. When NomalImage is null, the designer's target image stays.
            if (NomalImage != null)
            {
                this.BackgroundImage = NomalImage;
            }
           
        }
    }
}
