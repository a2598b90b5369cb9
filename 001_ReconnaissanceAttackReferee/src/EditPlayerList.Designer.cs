namespace ReconnaissanceAttackReferee
{
    partial class EditPlayerList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblInfo;
        private GtrControls.Controls.GtrDataGridView dgvPlayers;
        private GtrControls.Controls.GtrButton btnImport;
        private GtrControls.Controls.GtrButton btnAddRound;
        private GtrControls.Controls.GtrButton btnDelete;
        private GtrControls.Controls.GtrButton btnClose;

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
            this.lblInfo = new System.Windows.Forms.Label();
            this.dgvPlayers = new GtrControls.Controls.GtrDataGridView();
            this.btnImport = new GtrControls.Controls.GtrButton();
            this.btnAddRound = new GtrControls.Controls.GtrButton();
            this.btnDelete = new GtrControls.Controls.GtrButton();
            this.btnClose = new GtrControls.Controls.GtrButton();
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
            this.lblTitle.Text = "队员名单";
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblInfo.ForeColor = System.Drawing.Color.White;
            this.lblInfo.Location = new System.Drawing.Point(30, 60);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(600, 30);
            this.lblInfo.Text = "";
            // 
            // dgvPlayers
            // 
            this.dgvPlayers.BackColor = System.Drawing.Color.White;
            this.dgvPlayers.HeadHeight = 36;
            this.dgvPlayers.HeadTextColor = System.Drawing.Color.Black;
            this.dgvPlayers.IsShowHead = true;
            this.dgvPlayers.Location = new System.Drawing.Point(30, 100);
            this.dgvPlayers.Name = "dgvPlayers";
            this.dgvPlayers.RowHeight = 40;
            this.dgvPlayers.RowType = typeof(GtrControls.Controls.GtrDataGridViewRow);
            this.dgvPlayers.Size = new System.Drawing.Size(840, 460);
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnImport.BtnEnable = true;
            this.btnImport.BtnFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnImport.BtnForeColor = System.Drawing.Color.White;
            this.btnImport.BtnForeColorDisable = System.Drawing.Color.FromArgb(77, 77, 77);
            this.btnImport.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnImport.BtnText = "导入";
            this.btnImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImport.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnImport.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnImport.Location = new System.Drawing.Point(30, 584);
            this.btnImport.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnImport.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(120, 40);
            // 
            // btnAddRound
            // 
            this.btnAddRound.BackColor = System.Drawing.Color.Transparent;
            this.btnAddRound.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnAddRound.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAddRound.BtnEnable = true;
            this.btnAddRound.BtnFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnAddRound.BtnForeColor = System.Drawing.Color.White;
            this.btnAddRound.BtnForeColorDisable = System.Drawing.Color.FromArgb(77, 77, 77);
            this.btnAddRound.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnAddRound.BtnText = "添加轮次";
            this.btnAddRound.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddRound.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnAddRound.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnAddRound.Location = new System.Drawing.Point(180, 584);
            this.btnAddRound.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnAddRound.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnAddRound.Name = "btnAddRound";
            this.btnAddRound.Size = new System.Drawing.Size(120, 40);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDelete.BtnEnable = true;
            this.btnDelete.BtnFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnDelete.BtnForeColor = System.Drawing.Color.White;
            this.btnDelete.BtnForeColorDisable = System.Drawing.Color.FromArgb(77, 77, 77);
            this.btnDelete.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnDelete.BtnText = "删除队员";
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnDelete.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnDelete.Location = new System.Drawing.Point(330, 584);
            this.btnDelete.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnDelete.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(120, 40);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BtnEnable = true;
            this.btnClose.BtnFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.btnClose.BtnForeColor = System.Drawing.Color.White;
            this.btnClose.BtnForeColorDisable = System.Drawing.Color.FromArgb(77, 77, 77);
            this.btnClose.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnClose.BtnText = "关闭";
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnClose.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnClose.Location = new System.Drawing.Point(750, 584);
            this.btnClose.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnClose.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 40);
            // 
            // EditPlayerList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.SettingForm_Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.dgvPlayers);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnAddRound);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EditPlayerList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "队员名单";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
