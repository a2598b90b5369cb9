namespace ReconnaissanceAttackReferee
{
    partial class ControllerSet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblTargetCount;
        private System.Windows.Forms.Label lblMatchTime;
        private System.Windows.Forms.Label lblTestTime;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.Label lblMatchMode;
        private System.Windows.Forms.Label lblController;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.Label rbXX;
        private System.Windows.Forms.Label rbCZ;
        private System.Windows.Forms.Label rbGZ;
        private System.Windows.Forms.Label rbR;
        private System.Windows.Forms.Label rbRandA;
        private GtrControls.Controls.GtrTextBoxEx txtCaption;
        private GtrControls.Controls.GtrTextBoxEx txtTargetCount;
        private GtrControls.Controls.GtrTextBoxEx txtMatchTime;
        private GtrControls.Controls.GtrTextBoxEx txtTestTime;
        private GtrControls.Controls.GtrDataGridView dgvTargets;
        private GtrControls.Controls.GtrButton btnOK;
        private GtrControls.Controls.GtrButton btnCancel;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblTargetCount = new System.Windows.Forms.Label();
            this.lblMatchTime = new System.Windows.Forms.Label();
            this.lblTestTime = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.lblMatchMode = new System.Windows.Forms.Label();
            this.lblController = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblMode = new System.Windows.Forms.Label();
            this.rbXX = new System.Windows.Forms.Label();
            this.rbCZ = new System.Windows.Forms.Label();
            this.rbGZ = new System.Windows.Forms.Label();
            this.rbR = new System.Windows.Forms.Label();
            this.rbRandA = new System.Windows.Forms.Label();
            this.txtCaption = new GtrControls.Controls.GtrTextBoxEx();
            this.txtTargetCount = new GtrControls.Controls.GtrTextBoxEx();
            this.txtMatchTime = new GtrControls.Controls.GtrTextBoxEx();
            this.txtTestTime = new GtrControls.Controls.GtrTextBoxEx();
            this.dgvTargets = new GtrControls.Controls.GtrDataGridView();
            this.btnOK = new GtrControls.Controls.GtrButton();
            this.btnCancel = new GtrControls.Controls.GtrButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(24, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(200, 30);
            this.lblTitle.Text = "比赛设置";
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(30, 72);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(110, 30);
            this.lblCaption.Text = "比赛名称：";
            // 
            // lblTargetCount
            // 
            this.lblTargetCount.BackColor = System.Drawing.Color.Transparent;
            this.lblTargetCount.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblTargetCount.ForeColor = System.Drawing.Color.White;
            this.lblTargetCount.Location = new System.Drawing.Point(30, 122);
            this.lblTargetCount.Name = "lblTargetCount";
            this.lblTargetCount.Size = new System.Drawing.Size(110, 30);
            this.lblTargetCount.Text = "目标数量：";
            // 
            // lblMatchTime
            // 
            this.lblMatchTime.BackColor = System.Drawing.Color.Transparent;
            this.lblMatchTime.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblMatchTime.ForeColor = System.Drawing.Color.White;
            this.lblMatchTime.Location = new System.Drawing.Point(250, 122);
            this.lblMatchTime.Name = "lblMatchTime";
            this.lblMatchTime.Size = new System.Drawing.Size(140, 30);
            this.lblMatchTime.Text = "比赛时间(秒)：";
            // 
            // lblTestTime
            // 
            this.lblTestTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTestTime.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblTestTime.ForeColor = System.Drawing.Color.White;
            this.lblTestTime.Location = new System.Drawing.Point(520, 122);
            this.lblTestTime.Name = "lblTestTime";
            this.lblTestTime.Size = new System.Drawing.Size(140, 30);
            this.lblTestTime.Text = "调试时间(秒)：";
            // 
            // lblGroup
            // 
            this.lblGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblGroup.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblGroup.ForeColor = System.Drawing.Color.White;
            this.lblGroup.Location = new System.Drawing.Point(30, 172);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(110, 30);
            this.lblGroup.Text = "组别：";
            // 
            // lblMatchMode
            // 
            this.lblMatchMode.BackColor = System.Drawing.Color.Transparent;
            this.lblMatchMode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblMatchMode.ForeColor = System.Drawing.Color.White;
            this.lblMatchMode.Location = new System.Drawing.Point(30, 217);
            this.lblMatchMode.Name = "lblMatchMode";
            this.lblMatchMode.Size = new System.Drawing.Size(110, 30);
            this.lblMatchMode.Text = "模式：";
            // 
            // lblController
            // 
            this.lblController.BackColor = System.Drawing.Color.Transparent;
            this.lblController.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblController.ForeColor = System.Drawing.Color.White;
            this.lblController.Location = new System.Drawing.Point(30, 262);
            this.lblController.Name = "lblController";
            this.lblController.Size = new System.Drawing.Size(110, 30);
            this.lblController.Text = "遥控器：";
            // 
            // lblPort
            // 
            this.lblPort.BackColor = System.Drawing.Color.Transparent;
            this.lblPort.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPort.ForeColor = System.Drawing.Color.White;
            this.lblPort.Location = new System.Drawing.Point(140, 262);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(730, 30);
            this.lblPort.Text = "端口：";
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(560, 172);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(310, 30);
            this.lblVersion.Text = "版本：";
            // 
            // lblMode
            // 
            this.lblMode.BackColor = System.Drawing.Color.Transparent;
            this.lblMode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblMode.ForeColor = System.Drawing.Color.White;
            this.lblMode.Location = new System.Drawing.Point(560, 217);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(310, 30);
            this.lblMode.Text = "模式：";
            // 
            // rbXX
            // 
            this.rbXX.BackColor = System.Drawing.Color.Transparent;
            this.rbXX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbXX.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rbXX.ForeColor = System.Drawing.Color.White;
            this.rbXX.Image = global::ReconnaissanceAttackReferee.Properties.Resources.RadioBtn;
            this.rbXX.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbXX.Location = new System.Drawing.Point(140, 167);
            this.rbXX.Name = "rbXX";
            this.rbXX.Size = new System.Drawing.Size(110, 36);
            this.rbXX.Tag = "XX";
            this.rbXX.Text = "小学组";
            this.rbXX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbCZ
            // 
            this.rbCZ.BackColor = System.Drawing.Color.Transparent;
            this.rbCZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbCZ.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rbCZ.ForeColor = System.Drawing.Color.White;
            this.rbCZ.Image = global::ReconnaissanceAttackReferee.Properties.Resources.RadioBtn;
            this.rbCZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbCZ.Location = new System.Drawing.Point(270, 167);
            this.rbCZ.Name = "rbCZ";
            this.rbCZ.Size = new System.Drawing.Size(110, 36);
            this.rbCZ.Tag = "CZ";
            this.rbCZ.Text = "初中组";
            this.rbCZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbGZ
            // 
            this.rbGZ.BackColor = System.Drawing.Color.Transparent;
            this.rbGZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbGZ.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rbGZ.ForeColor = System.Drawing.Color.White;
            this.rbGZ.Image = global::ReconnaissanceAttackReferee.Properties.Resources.RadioBtn;
            this.rbGZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbGZ.Location = new System.Drawing.Point(400, 167);
            this.rbGZ.Name = "rbGZ";
            this.rbGZ.Size = new System.Drawing.Size(110, 36);
            this.rbGZ.Tag = "GZ";
            this.rbGZ.Text = "高中组";
            this.rbGZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbR
            // 
            this.rbR.BackColor = System.Drawing.Color.Transparent;
            this.rbR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbR.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rbR.ForeColor = System.Drawing.Color.White;
            this.rbR.Image = global::ReconnaissanceAttackReferee.Properties.Resources.RadioBtn;
            this.rbR.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbR.Location = new System.Drawing.Point(140, 212);
            this.rbR.Name = "rbR";
            this.rbR.Size = new System.Drawing.Size(110, 36);
            this.rbR.Tag = "R";
            this.rbR.Text = "侦察";
            this.rbR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbRandA
            // 
            this.rbRandA.BackColor = System.Drawing.Color.Transparent;
            this.rbRandA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbRandA.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rbRandA.ForeColor = System.Drawing.Color.White;
            this.rbRandA.Image = global::ReconnaissanceAttackReferee.Properties.Resources.RadioBtn;
            this.rbRandA.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbRandA.Location = new System.Drawing.Point(270, 212);
            this.rbRandA.Name = "rbRandA";
            this.rbRandA.Size = new System.Drawing.Size(110, 36);
            this.rbRandA.Tag = "RandA";
            this.rbRandA.Text = "察打一体";
            this.rbRandA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCaption
            // 
            this.txtCaption.BackColor = System.Drawing.Color.White;
            this.txtCaption.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtCaption.IsShowClearBtn = false;
            this.txtCaption.Location = new System.Drawing.Point(140, 66);
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new System.Drawing.Size(420, 36);
            // 
            // txtTargetCount
            // 
            this.txtTargetCount.BackColor = System.Drawing.Color.White;
            this.txtTargetCount.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtTargetCount.InputType = GtrControls.Controls.TextInputType.OnlyNumber;
            this.txtTargetCount.IsShowClearBtn = false;
            this.txtTargetCount.Location = new System.Drawing.Point(140, 116);
            this.txtTargetCount.Name = "txtTargetCount";
            this.txtTargetCount.Size = new System.Drawing.Size(90, 36);
            // 
            // txtMatchTime
            // 
            this.txtMatchTime.BackColor = System.Drawing.Color.White;
            this.txtMatchTime.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtMatchTime.InputType = GtrControls.Controls.TextInputType.OnlyNumber;
            this.txtMatchTime.IsShowClearBtn = false;
            this.txtMatchTime.Location = new System.Drawing.Point(390, 116);
            this.txtMatchTime.Name = "txtMatchTime";
            this.txtMatchTime.Size = new System.Drawing.Size(100, 36);
            // 
            // txtTestTime
            // 
            this.txtTestTime.BackColor = System.Drawing.Color.White;
            this.txtTestTime.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtTestTime.InputType = GtrControls.Controls.TextInputType.OnlyNumber;
            this.txtTestTime.IsShowClearBtn = false;
            this.txtTestTime.Location = new System.Drawing.Point(660, 116);
            this.txtTestTime.Name = "txtTestTime";
            this.txtTestTime.Size = new System.Drawing.Size(100, 36);
            // 
            // dgvTargets
            // 
            this.dgvTargets.BackColor = System.Drawing.Color.White;
            this.dgvTargets.HeadHeight = 36;
            this.dgvTargets.HeadTextColor = System.Drawing.Color.Black;
            this.dgvTargets.IsShowHead = true;
            this.dgvTargets.Location = new System.Drawing.Point(30, 308);
            this.dgvTargets.Name = "dgvTargets";
            this.dgvTargets.RowHeight = 40;
            this.dgvTargets.RowType = typeof(GtrControls.Controls.GtrDataGridViewRow);
            this.dgvTargets.Size = new System.Drawing.Size(840, 260);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOK.BtnEnable = true;
            this.btnOK.BtnFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnOK.BtnForeColor = System.Drawing.Color.White;
            this.btnOK.BtnForeColorDisable = System.Drawing.Color.FromArgb(77, 77, 77);
            this.btnOK.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnOK.BtnText = "确定";
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnOK.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnOK.Location = new System.Drawing.Point(290, 584);
            this.btnOK.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnOK.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 40);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.BtnEnable = true;
            this.btnCancel.BtnFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.BtnForeColor = System.Drawing.Color.White;
            this.btnCancel.BtnForeColorDisable = System.Drawing.Color.FromArgb(77, 77, 77);
            this.btnCancel.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnCancel.BtnText = "取消";
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnCancel.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnCancel.Location = new System.Drawing.Point(490, 584);
            this.btnCancel.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnCancel.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 40);
            // 
            // ControllerSet
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.SettingForm_Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lblTargetCount);
            this.Controls.Add(this.lblMatchTime);
            this.Controls.Add(this.lblTestTime);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.lblMatchMode);
            this.Controls.Add(this.lblController);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.rbXX);
            this.Controls.Add(this.rbCZ);
            this.Controls.Add(this.rbGZ);
            this.Controls.Add(this.rbR);
            this.Controls.Add(this.rbRandA);
            this.Controls.Add(this.txtCaption);
            this.Controls.Add(this.txtTargetCount);
            this.Controls.Add(this.txtMatchTime);
            this.Controls.Add(this.txtTestTime);
            this.Controls.Add(this.dgvTargets);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ControllerSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "比赛设置";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
