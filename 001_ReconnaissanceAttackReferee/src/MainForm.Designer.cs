namespace ReconnaissanceAttackReferee
{
    partial class MainForm
    {
        #region 字段

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ErrorProvider errorProvider1;
        private GtrControls.Controls.GtrImgButton btnClose;
        private System.Windows.Forms.Label lblTitle;
        private GtrControls.Controls.GtrImgButton btnSettings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblGameMode;
        private Controls.GtrDetectionTarget target14;
        private Controls.GtrDetectionTarget target12;
        private Controls.GtrDetectionTarget target15;
        private Controls.GtrDetectionTarget target11;
        private Controls.GtrDetectionTarget target16;
        private Controls.GtrDetectionTarget target13;
        private Controls.GtrDetectionTarget target1;
        private Controls.GtrDetectionTarget target4;
        private Controls.GtrDetectionTarget target2;
        private Controls.GtrDetectionTarget target3;
        private Controls.GtrDetectionTarget target6;
        private Controls.GtrDetectionTarget target9;
        private Controls.GtrDetectionTarget target5;
        private Controls.GtrDetectionTarget target10;
        private Controls.GtrDetectionTarget target7;
        private Controls.GtrDetectionTarget target8;
        private GtrControls.Controls.GtrImgButton btnEnd;
        private GtrControls.Controls.GtrImgButton btnBegin;
        private GtrControls.Controls.GtrButton btnRandom;
        private GtrControls.Controls.GtrEllipseProcess epTickTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblNameTag;
        private System.Windows.Forms.Label lblPlayerName;
        private GtrControls.Controls.GtrImgButton btnConfirmScoreA;
        private GtrControls.Controls.GtrDataGridView dgvGroupList;
        private System.Windows.Forms.PictureBox pcbLogo;
        private System.Windows.Forms.PictureBox picBCtrState;
        private System.Windows.Forms.Panel pnlScoresBoardA;
        private System.Windows.Forms.Panel pnlScoresBoard;
        private GtrControls.Controls.GtrControlBase gtrControlBase6;
        private GtrControls.Controls.GtrSplitLine_H gtrSplitLine_H1;
        private System.Windows.Forms.Label label10;
        private GtrControls.Controls.GtrButton btnNextGroup;
        private GtrControls.Controls.GtrButton btnPreGroup;
        private GtrControls.Controls.GtrButton btnEditPlayerList;
        private GtrControls.Controls.GtrSplitLine_H gtrSplitLine_H2;
        private GtrControls.Controls.GtrSplitLine_H gtrSplitLine_H3;
        private GtrControls.Controls.GtrSplitLine_V gtrSplitLine_V1;
        private System.Windows.Forms.Label lblGroupType;
        private System.Windows.Forms.Label label12;
        private GtrControls.Controls.GtrImgButton btnConfirmScore;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel pnlVScoresBoardA;
        private Controls.GtrScoreBoard gtrLandScoreA;
        private System.Windows.Forms.ToolTip toolTip1;
        private Controls.GtrScoreBoard gtrTotalTimeA;
        private Controls.GtrScoreBoard gtrDetectTimeA;
        private Controls.GtrScoreBoard gtrDetectScoreA;
        private Controls.GtrScoreBoard gtrTotalScoreA;
        private Controls.GtrScoreBoard gtrAttackScore;
        private Controls.GtrScoreBoard gtrLandScore;
        private Controls.GtrScoreBoard gtrTotalScore;
        private Controls.GtrScoreBoard gtrDetectScore;
        private Controls.GtrScoreBoard gtrDetectTime;
        private Controls.GtrScoreBoard gtrTotalTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlVScoresBoard;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;

        private AxWMPLib.AxWindowsMediaPlayer axwmp1;
        private GtrControls.Controls.GtrImgButton btnTest;
        private GtrControls.Controls.GtrImgButton btnReset;
        private System.Windows.Forms.Label lblTestTargets;
        private System.Windows.Forms.Label lblFindKeyword;
        private GtrControls.Controls.GtrButton btnFindOne;
        private System.Windows.Forms.TextBox txtFindKeyword;
        private AxWMPLib.AxWindowsMediaPlayer axwmp2;

        #endregion

        /// <summary>
        ///     清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为真；否则为假。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        ///     设计器支持所需的方法 - 不要
        ///     使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblGameMode = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblNameTag = new System.Windows.Forms.Label();
            this.lblPlayerName = new System.Windows.Forms.Label();
            this.pcbLogo = new System.Windows.Forms.PictureBox();
            this.picBCtrState = new System.Windows.Forms.PictureBox();
            this.pnlScoresBoardA = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.gtrAttackScore = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.gtrTotalTimeA = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.gtrDetectTimeA = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.gtrDetectScoreA = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.gtrTotalScoreA = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.gtrLandScoreA = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.pnlVScoresBoardA = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.btnConfirmScoreA = new GtrControls.Controls.GtrImgButton();
            this.pnlScoresBoard = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlVScoresBoard = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.gtrTotalScore = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.gtrDetectScore = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.gtrDetectTime = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.gtrTotalTime = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.gtrLandScore = new ReconnaissanceAttackReferee.Controls.GtrScoreBoard();
            this.btnConfirmScore = new GtrControls.Controls.GtrImgButton();
            this.lblGroupType = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gtrSplitLine_V1 = new GtrControls.Controls.GtrSplitLine_V();
            this.gtrSplitLine_H3 = new GtrControls.Controls.GtrSplitLine_H();
            this.gtrControlBase6 = new GtrControls.Controls.GtrControlBase();
            this.btnFindOne = new GtrControls.Controls.GtrButton();
            this.txtFindKeyword = new System.Windows.Forms.TextBox();
            this.lblFindKeyword = new System.Windows.Forms.Label();
            this.gtrSplitLine_H2 = new GtrControls.Controls.GtrSplitLine_H();
            this.btnEditPlayerList = new GtrControls.Controls.GtrButton();
            this.btnNextGroup = new GtrControls.Controls.GtrButton();
            this.btnPreGroup = new GtrControls.Controls.GtrButton();
            this.label10 = new System.Windows.Forms.Label();
            this.gtrSplitLine_H1 = new GtrControls.Controls.GtrSplitLine_H();
            this.dgvGroupList = new GtrControls.Controls.GtrDataGridView();
            this.epTickTime = new GtrControls.Controls.GtrEllipseProcess();
            this.btnRandom = new GtrControls.Controls.GtrButton();
            this.btnEnd = new GtrControls.Controls.GtrImgButton();
            this.btnBegin = new GtrControls.Controls.GtrImgButton();
            this.btnSettings = new GtrControls.Controls.GtrImgButton();
            this.btnClose = new GtrControls.Controls.GtrImgButton();
            this.target14 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target13 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target16 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target11 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target15 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target12 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target3 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target2 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target4 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target1 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target8 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target7 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target10 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target5 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target9 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.target6 = new ReconnaissanceAttackReferee.Controls.GtrDetectionTarget();
            this.axwmp1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.btnTest = new GtrControls.Controls.GtrImgButton();
            this.btnReset = new GtrControls.Controls.GtrImgButton();
            this.lblTestTargets = new System.Windows.Forms.Label();
            this.axwmp2 = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBCtrState)).BeginInit();
            this.pnlScoresBoardA.SuspendLayout();
            this.pnlScoresBoard.SuspendLayout();
            this.gtrControlBase6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axwmp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axwmp2)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("幼圆", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(93, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(260, 24);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "cyratia";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(33, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 22);
            this.label1.TabIndex = 3;
            this.label1.Text = "模式：";
            // 
            // lblGameMode
            // 
            this.lblGameMode.AutoSize = true;
            this.lblGameMode.BackColor = System.Drawing.Color.Transparent;
            this.lblGameMode.Font = new System.Drawing.Font("华文琥珀", 18F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGameMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblGameMode.Location = new System.Drawing.Point(88, 142);
            this.lblGameMode.Name = "lblGameMode";
            this.lblGameMode.Size = new System.Drawing.Size(60, 25);
            this.lblGameMode.TabIndex = 4;
            this.lblGameMode.Text = "侦察";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label3.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(192, 931);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 24);
            this.label3.TabIndex = 26;
            this.label3.Text = "倒计时/s";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("华文琥珀", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.label4.Location = new System.Drawing.Point(678, 618);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 25);
            this.label4.TabIndex = 27;
            this.label4.Text = "成绩";
            // 
            // lblNameTag
            // 
            this.lblNameTag.AutoSize = true;
            this.lblNameTag.BackColor = System.Drawing.Color.Transparent;
            this.lblNameTag.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNameTag.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblNameTag.Location = new System.Drawing.Point(681, 673);
            this.lblNameTag.Name = "lblNameTag";
            this.lblNameTag.Size = new System.Drawing.Size(122, 22);
            this.lblNameTag.TabIndex = 29;
            this.lblNameTag.Text = "当前比赛选手：";
            // 
            // lblPlayerName
            // 
            this.lblPlayerName.AutoSize = true;
            this.lblPlayerName.BackColor = System.Drawing.Color.Transparent;
            this.lblPlayerName.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPlayerName.Location = new System.Drawing.Point(805, 669);
            this.lblPlayerName.Name = "lblPlayerName";
            this.lblPlayerName.Size = new System.Drawing.Size(0, 31);
            this.lblPlayerName.TabIndex = 30;
            // 
            // pcbLogo
            // 
            this.pcbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pcbLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pcbLogo.BackgroundImage")));
            this.pcbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pcbLogo.Location = new System.Drawing.Point(23, 13);
            this.pcbLogo.Name = "pcbLogo";
            this.pcbLogo.Size = new System.Drawing.Size(30, 30);
            this.pcbLogo.TabIndex = 47;
            this.pcbLogo.TabStop = false;
            // 
            // picBCtrState
            // 
            this.picBCtrState.BackColor = System.Drawing.Color.Transparent;
            this.picBCtrState.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.CtrDisconnect;
            this.picBCtrState.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picBCtrState.Location = new System.Drawing.Point(43, 640);
            this.picBCtrState.Name = "picBCtrState";
            this.picBCtrState.Size = new System.Drawing.Size(30, 30);
            this.picBCtrState.TabIndex = 48;
            this.picBCtrState.TabStop = false;
            // 
            // pnlScoresBoardA
            // 
            this.pnlScoresBoardA.BackColor = System.Drawing.Color.Transparent;
            this.pnlScoresBoardA.Controls.Add(this.label5);
            this.pnlScoresBoardA.Controls.Add(this.gtrAttackScore);
            this.pnlScoresBoardA.Controls.Add(this.gtrTotalTimeA);
            this.pnlScoresBoardA.Controls.Add(this.gtrDetectTimeA);
            this.pnlScoresBoardA.Controls.Add(this.gtrDetectScoreA);
            this.pnlScoresBoardA.Controls.Add(this.gtrTotalScoreA);
            this.pnlScoresBoardA.Controls.Add(this.gtrLandScoreA);
            this.pnlScoresBoardA.Controls.Add(this.pnlVScoresBoardA);
            this.pnlScoresBoardA.Controls.Add(this.label17);
            this.pnlScoresBoardA.Controls.Add(this.btnConfirmScoreA);
            this.pnlScoresBoardA.Location = new System.Drawing.Point(661, 708);
            this.pnlScoresBoardA.Name = "pnlScoresBoardA";
            this.pnlScoresBoardA.Size = new System.Drawing.Size(1256, 369);
            this.pnlScoresBoardA.TabIndex = 56;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.LightGray;
            this.label5.Location = new System.Drawing.Point(20, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(219, 19);
            this.label5.TabIndex = 69;
            this.label5.Text = "得分项：左键单击加分，右键减分";
            // 
            // gtrAttackScore
            // 
            this.gtrAttackScore.BackColor = System.Drawing.Color.Transparent;
            this.gtrAttackScore.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrAttackScore.Location = new System.Drawing.Point(646, 43);
            this.gtrAttackScore.Name = "gtrAttackScore";
            this.gtrAttackScore.ReadOnly = true;
            this.gtrAttackScore.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrAttackScore.ScoreName = "打击得分";
            this.gtrAttackScore.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrAttackScore.ScoreText = "0";
            this.gtrAttackScore.Size = new System.Drawing.Size(162, 108);
            this.gtrAttackScore.TabIndex = 68;
            // 
            // gtrTotalTimeA
            // 
            this.gtrTotalTimeA.BackColor = System.Drawing.Color.Transparent;
            this.gtrTotalTimeA.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrTotalTimeA.Location = new System.Drawing.Point(851, 43);
            this.gtrTotalTimeA.Name = "gtrTotalTimeA";
            this.gtrTotalTimeA.ReadOnly = true;
            this.gtrTotalTimeA.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrTotalTimeA.ScoreName = "任务总用时";
            this.gtrTotalTimeA.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrTotalTimeA.ScoreText = "0";
            this.gtrTotalTimeA.Size = new System.Drawing.Size(162, 108);
            this.gtrTotalTimeA.TabIndex = 67;
            // 
            // gtrDetectTimeA
            // 
            this.gtrDetectTimeA.BackColor = System.Drawing.Color.Transparent;
            this.gtrDetectTimeA.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrDetectTimeA.Location = new System.Drawing.Point(239, 43);
            this.gtrDetectTimeA.Name = "gtrDetectTimeA";
            this.gtrDetectTimeA.ReadOnly = true;
            this.gtrDetectTimeA.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrDetectTimeA.ScoreName = "侦察用时";
            this.gtrDetectTimeA.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrDetectTimeA.ScoreText = "0";
            this.gtrDetectTimeA.Size = new System.Drawing.Size(162, 108);
            this.gtrDetectTimeA.TabIndex = 66;
            // 
            // gtrDetectScoreA
            // 
            this.gtrDetectScoreA.BackColor = System.Drawing.Color.Transparent;
            this.gtrDetectScoreA.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrDetectScoreA.Location = new System.Drawing.Point(35, 43);
            this.gtrDetectScoreA.Name = "gtrDetectScoreA";
            this.gtrDetectScoreA.ReadOnly = true;
            this.gtrDetectScoreA.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrDetectScoreA.ScoreName = "侦察得分";
            this.gtrDetectScoreA.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrDetectScoreA.ScoreText = "0";
            this.gtrDetectScoreA.Size = new System.Drawing.Size(162, 108);
            this.gtrDetectScoreA.TabIndex = 65;
            // 
            // gtrTotalScoreA
            // 
            this.gtrTotalScoreA.BackColor = System.Drawing.Color.Transparent;
            this.gtrTotalScoreA.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrTotalScoreA.Location = new System.Drawing.Point(1056, 43);
            this.gtrTotalScoreA.Name = "gtrTotalScoreA";
            this.gtrTotalScoreA.ReadOnly = true;
            this.gtrTotalScoreA.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrTotalScoreA.ScoreName = "总分";
            this.gtrTotalScoreA.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrTotalScoreA.ScoreText = "0";
            this.gtrTotalScoreA.Size = new System.Drawing.Size(162, 108);
            this.gtrTotalScoreA.TabIndex = 64;
            // 
            // gtrLandScoreA
            // 
            this.gtrLandScoreA.BackColor = System.Drawing.Color.Transparent;
            this.gtrLandScoreA.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrLandScoreA.Location = new System.Drawing.Point(442, 43);
            this.gtrLandScoreA.Name = "gtrLandScoreA";
            this.gtrLandScoreA.ReadOnly = false;
            this.gtrLandScoreA.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrLandScoreA.ScoreName = "降落得分";
            this.gtrLandScoreA.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrLandScoreA.ScoreText = "0";
            this.gtrLandScoreA.Size = new System.Drawing.Size(162, 108);
            this.gtrLandScoreA.TabIndex = 63;
            // 
            // pnlVScoresBoardA
            // 
            this.pnlVScoresBoardA.Location = new System.Drawing.Point(24, 188);
            this.pnlVScoresBoardA.Name = "pnlVScoresBoardA";
            this.pnlVScoresBoardA.Size = new System.Drawing.Size(1207, 96);
            this.pnlVScoresBoardA.TabIndex = 62;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = System.Drawing.Color.LightGray;
            this.label17.Location = new System.Drawing.Point(19, 160);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(219, 19);
            this.label17.TabIndex = 61;
            this.label17.Text = "扣分项：左键单击减分，右键加分";
            // 
            // btnConfirmScoreA
            // 
            this.btnConfirmScoreA.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnConfirmScoreA.BackColor = System.Drawing.Color.Transparent;
            this.btnConfirmScoreA.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score;
            this.btnConfirmScoreA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfirmScoreA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirmScoreA.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score_Save;
            this.btnConfirmScoreA.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score;
            this.btnConfirmScoreA.Location = new System.Drawing.Point(538, 303);
            this.btnConfirmScoreA.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score_Down;
            this.btnConfirmScoreA.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score_Enter;
            this.btnConfirmScoreA.Name = "btnConfirmScoreA";
            this.btnConfirmScoreA.Size = new System.Drawing.Size(181, 44);
            this.btnConfirmScoreA.TabIndex = 31;
            // 
            // pnlScoresBoard
            // 
            this.pnlScoresBoard.BackColor = System.Drawing.Color.Transparent;
            this.pnlScoresBoard.Controls.Add(this.label6);
            this.pnlScoresBoard.Controls.Add(this.pnlVScoresBoard);
            this.pnlScoresBoard.Controls.Add(this.label2);
            this.pnlScoresBoard.Controls.Add(this.gtrTotalScore);
            this.pnlScoresBoard.Controls.Add(this.gtrDetectScore);
            this.pnlScoresBoard.Controls.Add(this.gtrDetectTime);
            this.pnlScoresBoard.Controls.Add(this.gtrTotalTime);
            this.pnlScoresBoard.Controls.Add(this.gtrLandScore);
            this.pnlScoresBoard.Controls.Add(this.btnConfirmScore);
            this.pnlScoresBoard.Location = new System.Drawing.Point(661, 708);
            this.pnlScoresBoard.Name = "pnlScoresBoard";
            this.pnlScoresBoard.Size = new System.Drawing.Size(1256, 369);
            this.pnlScoresBoard.TabIndex = 57;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.LightGray;
            this.label6.Location = new System.Drawing.Point(20, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(219, 19);
            this.label6.TabIndex = 76;
            this.label6.Text = "得分项：左键单击加分，右键减分";
            // 
            // pnlVScoresBoard
            // 
            this.pnlVScoresBoard.Location = new System.Drawing.Point(24, 188);
            this.pnlVScoresBoard.Name = "pnlVScoresBoard";
            this.pnlVScoresBoard.Size = new System.Drawing.Size(1207, 96);
            this.pnlVScoresBoard.TabIndex = 75;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.LightGray;
            this.label2.Location = new System.Drawing.Point(19, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(219, 19);
            this.label2.TabIndex = 74;
            this.label2.Text = "扣分项：左键单击减分，右键加分";
            // 
            // gtrTotalScore
            // 
            this.gtrTotalScore.BackColor = System.Drawing.Color.Transparent;
            this.gtrTotalScore.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrTotalScore.Location = new System.Drawing.Point(1004, 42);
            this.gtrTotalScore.Name = "gtrTotalScore";
            this.gtrTotalScore.ReadOnly = true;
            this.gtrTotalScore.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrTotalScore.ScoreName = "总分";
            this.gtrTotalScore.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrTotalScore.ScoreText = "0";
            this.gtrTotalScore.Size = new System.Drawing.Size(162, 108);
            this.gtrTotalScore.TabIndex = 73;
            // 
            // gtrDetectScore
            // 
            this.gtrDetectScore.BackColor = System.Drawing.Color.Transparent;
            this.gtrDetectScore.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrDetectScore.Location = new System.Drawing.Point(85, 42);
            this.gtrDetectScore.Name = "gtrDetectScore";
            this.gtrDetectScore.ReadOnly = true;
            this.gtrDetectScore.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrDetectScore.ScoreName = "侦察得分";
            this.gtrDetectScore.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrDetectScore.ScoreText = "0";
            this.gtrDetectScore.Size = new System.Drawing.Size(162, 108);
            this.gtrDetectScore.TabIndex = 72;
            // 
            // gtrDetectTime
            // 
            this.gtrDetectTime.BackColor = System.Drawing.Color.Transparent;
            this.gtrDetectTime.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrDetectTime.Location = new System.Drawing.Point(316, 42);
            this.gtrDetectTime.Name = "gtrDetectTime";
            this.gtrDetectTime.ReadOnly = true;
            this.gtrDetectTime.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrDetectTime.ScoreName = "侦察用时";
            this.gtrDetectTime.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrDetectTime.ScoreText = "0";
            this.gtrDetectTime.Size = new System.Drawing.Size(162, 108);
            this.gtrDetectTime.TabIndex = 71;
            // 
            // gtrTotalTime
            // 
            this.gtrTotalTime.BackColor = System.Drawing.Color.Transparent;
            this.gtrTotalTime.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrTotalTime.Location = new System.Drawing.Point(775, 42);
            this.gtrTotalTime.Name = "gtrTotalTime";
            this.gtrTotalTime.ReadOnly = true;
            this.gtrTotalTime.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrTotalTime.ScoreName = "任务总用时";
            this.gtrTotalTime.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrTotalTime.ScoreText = "0";
            this.gtrTotalTime.Size = new System.Drawing.Size(162, 108);
            this.gtrTotalTime.TabIndex = 70;
            // 
            // gtrLandScore
            // 
            this.gtrLandScore.BackColor = System.Drawing.Color.Transparent;
            this.gtrLandScore.BoardColor = System.Drawing.SystemColors.Control;
            this.gtrLandScore.Location = new System.Drawing.Point(546, 42);
            this.gtrLandScore.Name = "gtrLandScore";
            this.gtrLandScore.ReadOnly = false;
            this.gtrLandScore.ScoreFont = new System.Drawing.Font("宋体", 34F);
            this.gtrLandScore.ScoreName = "降落得分";
            this.gtrLandScore.ScoreNameFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.gtrLandScore.ScoreText = "0";
            this.gtrLandScore.Size = new System.Drawing.Size(162, 108);
            this.gtrLandScore.TabIndex = 69;
            // 
            // btnConfirmScore
            // 
            this.btnConfirmScore.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnConfirmScore.BackColor = System.Drawing.Color.Transparent;
            this.btnConfirmScore.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score;
            this.btnConfirmScore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfirmScore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirmScore.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score_Save;
            this.btnConfirmScore.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score;
            this.btnConfirmScore.Location = new System.Drawing.Point(538, 303);
            this.btnConfirmScore.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score_Down;
            this.btnConfirmScore.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Confirm_Score_Enter;
            this.btnConfirmScore.Name = "btnConfirmScore";
            this.btnConfirmScore.Size = new System.Drawing.Size(181, 44);
            this.btnConfirmScore.TabIndex = 47;
            // 
            // lblGroupType
            // 
            this.lblGroupType.AutoSize = true;
            this.lblGroupType.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupType.Font = new System.Drawing.Font("华文琥珀", 18F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGroupType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.lblGroupType.Location = new System.Drawing.Point(313, 140);
            this.lblGroupType.Name = "lblGroupType";
            this.lblGroupType.Size = new System.Drawing.Size(84, 25);
            this.lblGroupType.TabIndex = 55;
            this.lblGroupType.Text = "小学组";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(258, 142);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 22);
            this.label12.TabIndex = 54;
            this.label12.Text = "组别：";
            // 
            // gtrSplitLine_V1
            // 
            this.gtrSplitLine_V1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(108)))), ((int)(((byte)(149)))));
            this.gtrSplitLine_V1.Location = new System.Drawing.Point(622, 186);
            this.gtrSplitLine_V1.Name = "gtrSplitLine_V1";
            this.gtrSplitLine_V1.Size = new System.Drawing.Size(1, 369);
            this.gtrSplitLine_V1.TabIndex = 53;
            this.gtrSplitLine_V1.TabStop = false;
            // 
            // gtrSplitLine_H3
            // 
            this.gtrSplitLine_H3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(108)))), ((int)(((byte)(149)))));
            this.gtrSplitLine_H3.Location = new System.Drawing.Point(36, 554);
            this.gtrSplitLine_H3.Name = "gtrSplitLine_H3";
            this.gtrSplitLine_H3.Size = new System.Drawing.Size(586, 1);
            this.gtrSplitLine_H3.TabIndex = 52;
            this.gtrSplitLine_H3.TabStop = false;
            // 
            // gtrControlBase6
            // 
            this.gtrControlBase6.ConerRadius = 5;
            this.gtrControlBase6.Controls.Add(this.btnFindOne);
            this.gtrControlBase6.Controls.Add(this.txtFindKeyword);
            this.gtrControlBase6.Controls.Add(this.lblFindKeyword);
            this.gtrControlBase6.Controls.Add(this.gtrSplitLine_H2);
            this.gtrControlBase6.Controls.Add(this.btnEditPlayerList);
            this.gtrControlBase6.Controls.Add(this.btnNextGroup);
            this.gtrControlBase6.Controls.Add(this.btnPreGroup);
            this.gtrControlBase6.Controls.Add(this.label10);
            this.gtrControlBase6.Controls.Add(this.gtrSplitLine_H1);
            this.gtrControlBase6.Controls.Add(this.dgvGroupList);
            this.gtrControlBase6.FillColor = System.Drawing.Color.Transparent;
            this.gtrControlBase6.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gtrControlBase6.IsRadius = false;
            this.gtrControlBase6.IsShowRect = true;
            this.gtrControlBase6.Location = new System.Drawing.Point(36, 186);
            this.gtrControlBase6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gtrControlBase6.Name = "gtrControlBase6";
            this.gtrControlBase6.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(108)))), ((int)(((byte)(149)))));
            this.gtrControlBase6.RectWidth = 3;
            this.gtrControlBase6.Size = new System.Drawing.Size(586, 368);
            this.gtrControlBase6.TabIndex = 51;
            // 
            // btnFindOne
            // 
            this.btnFindOne.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnFindOne.BackColor = System.Drawing.Color.Transparent;
            this.btnFindOne.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnFindOne.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFindOne.BtnEnable = true;
            this.btnFindOne.BtnFont = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFindOne.BtnForeColor = System.Drawing.Color.White;
            this.btnFindOne.BtnForeColorDisable = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.btnFindOne.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnFindOne.BtnText = "查找";
            this.btnFindOne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFindOne.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnFindOne.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnFindOne.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnFindOne.Location = new System.Drawing.Point(496, 11);
            this.btnFindOne.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnFindOne.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnFindOne.Name = "btnFindOne";
            this.btnFindOne.Size = new System.Drawing.Size(74, 28);
            this.btnFindOne.TabIndex = 57;
            // 
            // txtFindKeyword
            // 
            this.txtFindKeyword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFindKeyword.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtFindKeyword.Location = new System.Drawing.Point(355, 14);
            this.txtFindKeyword.Name = "txtFindKeyword";
            this.txtFindKeyword.Size = new System.Drawing.Size(121, 22);
            this.txtFindKeyword.TabIndex = 56;
            // 
            // lblFindKeyword
            // 
            this.lblFindKeyword.AutoSize = true;
            this.lblFindKeyword.BackColor = System.Drawing.Color.Transparent;
            this.lblFindKeyword.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFindKeyword.Location = new System.Drawing.Point(296, 14);
            this.lblFindKeyword.Name = "lblFindKeyword";
            this.lblFindKeyword.Size = new System.Drawing.Size(58, 22);
            this.lblFindKeyword.TabIndex = 55;
            this.lblFindKeyword.Text = "编号：";
            // 
            // gtrSplitLine_H2
            // 
            this.gtrSplitLine_H2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(108)))), ((int)(((byte)(149)))));
            this.gtrSplitLine_H2.Location = new System.Drawing.Point(2, 321);
            this.gtrSplitLine_H2.Name = "gtrSplitLine_H2";
            this.gtrSplitLine_H2.Size = new System.Drawing.Size(583, 2);
            this.gtrSplitLine_H2.TabIndex = 43;
            this.gtrSplitLine_H2.TabStop = false;
            // 
            // btnEditPlayerList
            // 
            this.btnEditPlayerList.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnEditPlayerList.BackColor = System.Drawing.Color.Transparent;
            this.btnEditPlayerList.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnEditPlayerList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEditPlayerList.BtnEnable = true;
            this.btnEditPlayerList.BtnFont = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEditPlayerList.BtnForeColor = System.Drawing.Color.White;
            this.btnEditPlayerList.BtnForeColorDisable = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.btnEditPlayerList.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnEditPlayerList.BtnText = "编辑";
            this.btnEditPlayerList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditPlayerList.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnEditPlayerList.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnEditPlayerList.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnEditPlayerList.Location = new System.Drawing.Point(117, 11);
            this.btnEditPlayerList.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnEditPlayerList.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnEditPlayerList.Name = "btnEditPlayerList";
            this.btnEditPlayerList.Size = new System.Drawing.Size(74, 28);
            this.btnEditPlayerList.TabIndex = 42;
            // 
            // btnNextGroup
            // 
            this.btnNextGroup.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNextGroup.BackColor = System.Drawing.Color.Transparent;
            this.btnNextGroup.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnNextGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNextGroup.BtnEnable = true;
            this.btnNextGroup.BtnFont = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnNextGroup.BtnForeColor = System.Drawing.Color.White;
            this.btnNextGroup.BtnForeColorDisable = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.btnNextGroup.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnNextGroup.BtnText = "下一组";
            this.btnNextGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNextGroup.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnNextGroup.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnNextGroup.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnNextGroup.Location = new System.Drawing.Point(319, 331);
            this.btnNextGroup.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnNextGroup.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnNextGroup.Name = "btnNextGroup";
            this.btnNextGroup.Size = new System.Drawing.Size(112, 28);
            this.btnNextGroup.TabIndex = 41;
            // 
            // btnPreGroup
            // 
            this.btnPreGroup.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPreGroup.BackColor = System.Drawing.Color.Transparent;
            this.btnPreGroup.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnPreGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPreGroup.BtnEnable = true;
            this.btnPreGroup.BtnFont = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPreGroup.BtnForeColor = System.Drawing.Color.White;
            this.btnPreGroup.BtnForeColorDisable = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.btnPreGroup.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnPreGroup.BtnText = "上一组";
            this.btnPreGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPreGroup.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Disable;
            this.btnPreGroup.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button;
            this.btnPreGroup.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnPreGroup.Location = new System.Drawing.Point(149, 331);
            this.btnPreGroup.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Down;
            this.btnPreGroup.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Common_Button_Enter;
            this.btnPreGroup.Name = "btnPreGroup";
            this.btnPreGroup.Size = new System.Drawing.Size(112, 28);
            this.btnPreGroup.TabIndex = 40;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("华文琥珀", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(188)))));
            this.label10.Location = new System.Drawing.Point(19, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(85, 19);
            this.label10.TabIndex = 39;
            this.label10.Text = "选手信息";
            // 
            // gtrSplitLine_H1
            // 
            this.gtrSplitLine_H1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(108)))), ((int)(((byte)(149)))));
            this.gtrSplitLine_H1.Location = new System.Drawing.Point(2, 48);
            this.gtrSplitLine_H1.Name = "gtrSplitLine_H1";
            this.gtrSplitLine_H1.Size = new System.Drawing.Size(583, 2);
            this.gtrSplitLine_H1.TabIndex = 37;
            this.gtrSplitLine_H1.TabStop = false;
            // 
            // dgvGroupList
            // 
            this.dgvGroupList.BackColor = System.Drawing.Color.White;
            this.dgvGroupList.Columns = null;
            this.dgvGroupList.DataSource = null;
            this.dgvGroupList.HeadHeight = 40;
            this.dgvGroupList.HeadPadingLeft = 0;
            this.dgvGroupList.HeadTextColor = System.Drawing.Color.Black;
            this.dgvGroupList.IsShowCheckBox = false;
            this.dgvGroupList.IsShowHead = true;
            this.dgvGroupList.Location = new System.Drawing.Point(3, 51);
            this.dgvGroupList.Name = "dgvGroupList";
            this.dgvGroupList.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
            this.dgvGroupList.RowHeight = 40;
            this.dgvGroupList.RowType = typeof(GtrControls.Controls.GtrDataGridViewRow);
            this.dgvGroupList.Size = new System.Drawing.Size(581, 272);
            this.dgvGroupList.TabIndex = 36;
            // 
            // epTickTime
            // 
            this.epTickTime.BackColor = System.Drawing.Color.Transparent;
            this.epTickTime.BackEllipseColor = System.Drawing.Color.Lime;
            this.epTickTime.CoreEllipseColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.epTickTime.IsShowCoreEllipseBorder = false;
            this.epTickTime.Location = new System.Drawing.Point(64, 654);
            this.epTickTime.MaxValue = 100;
            this.epTickTime.Name = "epTickTime";
            this.epTickTime.ShowType = GtrControls.Controls.ShowType.DotType;
            this.epTickTime.Size = new System.Drawing.Size(364, 362);
            this.epTickTime.TabIndex = 25;
            this.epTickTime.Value = 120;
            this.epTickTime.ValueColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.epTickTime.ValueMargin = 2;
            this.epTickTime.ValueType = GtrControls.Controls.ValueType.InnerType;
            this.epTickTime.ValueWidth = 20;
            // 
            // btnRandom
            // 
            this.btnRandom.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRandom.BackColor = System.Drawing.Color.Transparent;
            this.btnRandom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRandom.BackgroundImage")));
            this.btnRandom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRandom.BtnEnable = true;
            this.btnRandom.BtnFont = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRandom.BtnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.btnRandom.BtnForeColorDisable = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.btnRandom.BtnForeColorEnter = System.Drawing.Color.White;
            this.btnRandom.BtnText = "抽取目标(3)";
            this.btnRandom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRandom.DisableImage = ((System.Drawing.Image)(resources.GetObject("btnRandom.DisableImage")));
            this.btnRandom.EnableImage = ((System.Drawing.Image)(resources.GetObject("btnRandom.EnableImage")));
            this.btnRandom.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRandom.Location = new System.Drawing.Point(453, 660);
            this.btnRandom.MouseDownImage = ((System.Drawing.Image)(resources.GetObject("btnRandom.MouseDownImage")));
            this.btnRandom.MouseEnterImage = ((System.Drawing.Image)(resources.GetObject("btnRandom.MouseEnterImage")));
            this.btnRandom.Name = "btnRandom";
            this.btnRandom.Size = new System.Drawing.Size(158, 58);
            this.btnRandom.TabIndex = 24;
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnEnd.BackColor = System.Drawing.Color.Transparent;
            this.btnEnd.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.End;
            this.btnEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnd.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.End_Disable;
            this.btnEnd.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.End;
            this.btnEnd.Location = new System.Drawing.Point(476, 868);
            this.btnEnd.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.End_Down;
            this.btnEnd.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.End_Enter;
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 59);
            this.btnEnd.TabIndex = 23;
            // 
            // btnBegin
            // 
            this.btnBegin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBegin.BackColor = System.Drawing.Color.Transparent;
            this.btnBegin.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Begin;
            this.btnBegin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBegin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBegin.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Begin_Disable;
            this.btnBegin.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Begin;
            this.btnBegin.Location = new System.Drawing.Point(475, 774);
            this.btnBegin.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Begin_Down;
            this.btnBegin.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Begin_Enter;
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(120, 59);
            this.btnBegin.TabIndex = 22;
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnSettings.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Settings;
            this.btnSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSettings.DisableImage = null;
            this.btnSettings.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Settings;
            this.btnSettings.Location = new System.Drawing.Point(530, 88);
            this.btnSettings.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Settings_Down;
            this.btnSettings.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Settings_Enter;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(91, 51);
            this.btnSettings.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Form_Close;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DisableImage = null;
            this.btnClose.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Form_Close;
            this.btnClose.Location = new System.Drawing.Point(1854, 7);
            this.btnClose.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Form_Close_Down;
            this.btnClose.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Form_Close_Enter;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(50, 50);
            this.btnClose.TabIndex = 0;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // target14
            // 
            this.target14.AttackValid = false;
            this.target14.BackColor = System.Drawing.Color.Transparent;
            this.target14.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target14.Checked = false;
            this.target14.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target14.Location = new System.Drawing.Point(889, 383);
            this.target14.Name = "target14";
            this.target14.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target14.Size = new System.Drawing.Size(50, 50);
            this.target14.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target14.TabIndex = 5;
            this.target14.Tag = "C4";
            this.target14.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target13
            // 
            this.target13.AttackValid = false;
            this.target13.BackColor = System.Drawing.Color.Transparent;
            this.target13.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target13.Checked = false;
            this.target13.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target13.Location = new System.Drawing.Point(889, 232);
            this.target13.Name = "target13";
            this.target13.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target13.Size = new System.Drawing.Size(50, 50);
            this.target13.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target13.TabIndex = 6;
            this.target13.Tag = "C3";
            this.target13.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target16
            // 
            this.target16.AttackValid = false;
            this.target16.BackColor = System.Drawing.Color.Transparent;
            this.target16.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target16.Checked = false;
            this.target16.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target16.Location = new System.Drawing.Point(738, 307);
            this.target16.Name = "target16";
            this.target16.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target16.Size = new System.Drawing.Size(50, 50);
            this.target16.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target16.TabIndex = 7;
            this.target16.Tag = "C6";
            this.target16.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target11
            // 
            this.target11.AttackValid = false;
            this.target11.BackColor = System.Drawing.Color.Transparent;
            this.target11.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target11.Checked = false;
            this.target11.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target11.Location = new System.Drawing.Point(1040, 307);
            this.target11.Name = "target11";
            this.target11.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target11.Size = new System.Drawing.Size(50, 50);
            this.target11.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target11.TabIndex = 8;
            this.target11.Tag = "C1";
            this.target11.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target15
            // 
            this.target15.AttackValid = false;
            this.target15.BackColor = System.Drawing.Color.Transparent;
            this.target15.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target15.Checked = false;
            this.target15.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target15.Location = new System.Drawing.Point(738, 155);
            this.target15.Name = "target15";
            this.target15.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target15.Size = new System.Drawing.Size(50, 50);
            this.target15.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target15.TabIndex = 9;
            this.target15.Tag = "C5";
            this.target15.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target12
            // 
            this.target12.AttackValid = false;
            this.target12.BackColor = System.Drawing.Color.Transparent;
            this.target12.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target12.Checked = false;
            this.target12.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target12.Location = new System.Drawing.Point(1040, 155);
            this.target12.Name = "target12";
            this.target12.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target12.Size = new System.Drawing.Size(50, 50);
            this.target12.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target12.TabIndex = 10;
            this.target12.Tag = "C2";
            this.target12.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target3
            // 
            this.target3.AttackValid = false;
            this.target3.BackColor = System.Drawing.Color.Transparent;
            this.target3.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target3.Checked = false;
            this.target3.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target3.Location = new System.Drawing.Point(1643, 155);
            this.target3.Name = "target3";
            this.target3.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target3.Size = new System.Drawing.Size(50, 50);
            this.target3.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target3.TabIndex = 11;
            this.target3.Tag = "A3";
            this.target3.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target2
            // 
            this.target2.AttackValid = false;
            this.target2.BackColor = System.Drawing.Color.Transparent;
            this.target2.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target2.Checked = false;
            this.target2.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target2.Location = new System.Drawing.Point(1794, 232);
            this.target2.Name = "target2";
            this.target2.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target2.Size = new System.Drawing.Size(50, 50);
            this.target2.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target2.TabIndex = 12;
            this.target2.Tag = "A2";
            this.target2.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target4
            // 
            this.target4.AttackValid = false;
            this.target4.BackColor = System.Drawing.Color.Transparent;
            this.target4.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target4.Checked = false;
            this.target4.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target4.Location = new System.Drawing.Point(1643, 307);
            this.target4.Name = "target4";
            this.target4.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target4.Size = new System.Drawing.Size(50, 50);
            this.target4.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target4.TabIndex = 13;
            this.target4.Tag = "A4";
            this.target4.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target1
            // 
            this.target1.AttackValid = false;
            this.target1.BackColor = System.Drawing.Color.Transparent;
            this.target1.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target1.Checked = false;
            this.target1.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target1.Location = new System.Drawing.Point(1794, 383);
            this.target1.Name = "target1";
            this.target1.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target1.Size = new System.Drawing.Size(50, 50);
            this.target1.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target1.TabIndex = 14;
            this.target1.Tag = "A1";
            this.target1.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target8
            // 
            this.target8.AttackValid = false;
            this.target8.BackColor = System.Drawing.Color.Transparent;
            this.target8.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target8.Checked = false;
            this.target8.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target8.Location = new System.Drawing.Point(1342, 307);
            this.target8.Name = "target8";
            this.target8.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target8.Size = new System.Drawing.Size(50, 50);
            this.target8.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target8.TabIndex = 15;
            this.target8.Tag = "B4";
            this.target8.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target7
            // 
            this.target7.AttackValid = false;
            this.target7.BackColor = System.Drawing.Color.Transparent;
            this.target7.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target7.Checked = false;
            this.target7.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target7.Location = new System.Drawing.Point(1342, 155);
            this.target7.Name = "target7";
            this.target7.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target7.Size = new System.Drawing.Size(50, 50);
            this.target7.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target7.TabIndex = 16;
            this.target7.Tag = "B3";
            this.target7.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target10
            // 
            this.target10.AttackValid = false;
            this.target10.BackColor = System.Drawing.Color.Transparent;
            this.target10.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target10.Checked = false;
            this.target10.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target10.Location = new System.Drawing.Point(1191, 232);
            this.target10.Name = "target10";
            this.target10.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target10.Size = new System.Drawing.Size(50, 50);
            this.target10.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target10.TabIndex = 17;
            this.target10.Tag = "B6";
            this.target10.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target5
            // 
            this.target5.AttackValid = false;
            this.target5.BackColor = System.Drawing.Color.Transparent;
            this.target5.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target5.Checked = false;
            this.target5.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target5.Location = new System.Drawing.Point(1492, 383);
            this.target5.Name = "target5";
            this.target5.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target5.Size = new System.Drawing.Size(50, 50);
            this.target5.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target5.TabIndex = 18;
            this.target5.Tag = "B1";
            this.target5.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target9
            // 
            this.target9.AttackValid = false;
            this.target9.BackColor = System.Drawing.Color.Transparent;
            this.target9.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target9.Checked = false;
            this.target9.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target9.Location = new System.Drawing.Point(1191, 383);
            this.target9.Name = "target9";
            this.target9.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target9.Size = new System.Drawing.Size(50, 50);
            this.target9.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target9.TabIndex = 19;
            this.target9.Tag = "B5";
            this.target9.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // target6
            // 
            this.target6.AttackValid = false;
            this.target6.BackColor = System.Drawing.Color.Transparent;
            this.target6.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target6.Checked = false;
            this.target6.ExposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Green;
            this.target6.Location = new System.Drawing.Point(1492, 232);
            this.target6.Name = "target6";
            this.target6.NomalImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target;
            this.target6.Size = new System.Drawing.Size(50, 50);
            this.target6.Status = ReconnaissanceAttackReferee.Models.EnumTargetStatus.Nomal;
            this.target6.TabIndex = 20;
            this.target6.Tag = "B2";
            this.target6.UnexposeImage = global::ReconnaissanceAttackReferee.Properties.Resources.Target_Red;
            // 
            // axwmp1
            // 
            this.axwmp1.Enabled = true;
            this.axwmp1.Location = new System.Drawing.Point(487, 20);
            this.axwmp1.Name = "axwmp1";
            this.axwmp1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axwmp1.OcxState")));
            this.axwmp1.Size = new System.Drawing.Size(75, 23);
            this.axwmp1.TabIndex = 58;
            this.axwmp1.Visible = false;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnTest.BackColor = System.Drawing.Color.Transparent;
            this.btnTest.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.TestBtn;
            this.btnTest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTest.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Test_Disable;
            this.btnTest.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.TestBtn;
            this.btnTest.Location = new System.Drawing.Point(437, 963);
            this.btnTest.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Test_Down;
            this.btnTest.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Test_Enter;
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(80, 40);
            this.btnTest.TabIndex = 59;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReset.BackColor = System.Drawing.Color.Transparent;
            this.btnReset.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.ResetBtn;
            this.btnReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReset.DisableImage = global::ReconnaissanceAttackReferee.Properties.Resources.Reset_Disable;
            this.btnReset.EnableImage = global::ReconnaissanceAttackReferee.Properties.Resources.ResetBtn;
            this.btnReset.Location = new System.Drawing.Point(560, 963);
            this.btnReset.MouseDownImage = global::ReconnaissanceAttackReferee.Properties.Resources.Reset_Down;
            this.btnReset.MouseEnterImage = global::ReconnaissanceAttackReferee.Properties.Resources.Reset_Enter;
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(80, 40);
            this.btnReset.TabIndex = 60;
            // 
            // lblTestTargets
            // 
            this.lblTestTargets.AutoSize = true;
            this.lblTestTargets.BackColor = System.Drawing.Color.Transparent;
            this.lblTestTargets.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTestTargets.ForeColor = System.Drawing.Color.Yellow;
            this.lblTestTargets.Location = new System.Drawing.Point(1152, 69);
            this.lblTestTargets.Name = "lblTestTargets";
            this.lblTestTargets.Size = new System.Drawing.Size(145, 26);
            this.lblTestTargets.TabIndex = 61;
            this.lblTestTargets.Text = "调试环节目标：";
            // 
            // axwmp2
            // 
            this.axwmp2.Enabled = true;
            this.axwmp2.Location = new System.Drawing.Point(596, 20);
            this.axwmp2.Name = "axwmp2";
            this.axwmp2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axwmp2.OcxState")));
            this.axwmp2.Size = new System.Drawing.Size(75, 23);
            this.axwmp2.TabIndex = 62;
            this.axwmp2.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::ReconnaissanceAttackReferee.Properties.Resources.MainBackground_1_1_0;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.axwmp2);
            this.Controls.Add(this.lblTestTargets);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.axwmp1);
            this.Controls.Add(this.lblGroupType);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.gtrSplitLine_V1);
            this.Controls.Add(this.gtrSplitLine_H3);
            this.Controls.Add(this.gtrControlBase6);
            this.Controls.Add(this.pnlScoresBoardA);
            this.Controls.Add(this.pnlScoresBoard);
            this.Controls.Add(this.picBCtrState);
            this.Controls.Add(this.pcbLogo);
            this.Controls.Add(this.target14);
            this.Controls.Add(this.target13);
            this.Controls.Add(this.target16);
            this.Controls.Add(this.target11);
            this.Controls.Add(this.target15);
            this.Controls.Add(this.target12);
            this.Controls.Add(this.target3);
            this.Controls.Add(this.target2);
            this.Controls.Add(this.target4);
            this.Controls.Add(this.lblPlayerName);
            this.Controls.Add(this.target1);
            this.Controls.Add(this.lblNameTag);
            this.Controls.Add(this.target8);
            this.Controls.Add(this.target7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.target10);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.target5);
            this.Controls.Add(this.epTickTime);
            this.Controls.Add(this.target9);
            this.Controls.Add(this.btnRandom);
            this.Controls.Add(this.target6);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.btnBegin);
            this.Controls.Add(this.lblGameMode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "小鸟飞飞空中察-打软件";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBCtrState)).EndInit();
            this.pnlScoresBoardA.ResumeLayout(false);
            this.pnlScoresBoardA.PerformLayout();
            this.pnlScoresBoard.ResumeLayout(false);
            this.pnlScoresBoard.PerformLayout();
            this.gtrControlBase6.ResumeLayout(false);
            this.gtrControlBase6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axwmp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axwmp2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
