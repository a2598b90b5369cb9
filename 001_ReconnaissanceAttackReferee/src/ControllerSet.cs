using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GtrCommonUtil.FileOperation;
using GtrCommonUtil.LogUtil;
using GtrControls.Controls.Models;
using GtrControls.Forms;
using NPOIUtil;
using ReconnaissanceAttackReferee.Controls;
using ReconnaissanceAttackReferee.Models;
using ReconnaissanceAttackReferee.Properties;
using ReconnaissanceAttackReferee.ViewModels;

namespace ReconnaissanceAttackReferee
{
    /// <summary>
    ///     比赛设置：标题、目标数、比赛与调试时间、组别、模式、各模式目标，以及遥控器信息
    /// </summary>
    public partial class ControllerSet : Form
    {
        #region 字段

        private readonly Controller _controller;
        private List<TargetsSetting> _targets = new List<TargetsSetting>();
        private string _groupType = "XX";
        private string _matchMode = "R";

        #endregion

        #region 构造

        public ControllerSet(Controller controller, int targetCount, int matchTime, int testTime)
        {
            InitializeComponent();
            _controller = controller;
            txtTargetCount.InputText = targetCount.ToString();
            txtMatchTime.InputText = matchTime.ToString();
            txtTestTime.InputText = testTime.ToString();
            txtCaption.InputText = CfgOperation.ReadSetting("Settings", "MatchCaption");

            dgvTargets.IsShowCheckBox = false;
            dgvTargets.Columns = new List<DataGridViewColumnEntity>
            {
                new DataGridViewColumnEntity {DataField = "TargetName", HeadText = "目标名称", Width = 16, WidthType = SizeType.Percent},
                new DataGridViewColumnEntity {DataField = "ID", HeadText = "目标编号", Width = 14, WidthType = SizeType.Percent},
                new DataGridViewColumnEntity {DataField = "RegionName", HeadText = "所在区域", Width = 14, WidthType = SizeType.Percent},
                new DataGridViewColumnEntity {DataField = "DetectScore", HeadText = "侦察得分", Width = 20, WidthType = SizeType.Percent, CustomCellType = typeof(GtrCustomTextBoxCell)},
                new DataGridViewColumnEntity {DataField = "AttackScore", HeadText = "打击得分", Width = 20, WidthType = SizeType.Percent, CustomCellType = typeof(GtrCustomTextBoxCell)},
                new DataGridViewColumnEntity {DataField = "IsRandomSource", HeadText = "参与随机", Width = 16, WidthType = SizeType.Percent, CustomCellType = typeof(GtrCheckBoxCell)}
            };

            foreach (var radio in new[] {rbXX, rbCZ, rbGZ})
                radio.Click += (sender, e) => SelectGroup((string) ((Label) sender).Tag);
            foreach (var radio in new[] {rbR, rbRandA})
                radio.Click += (sender, e) => SelectMode((string) ((Label) sender).Tag);

            var groupType = CfgOperation.ReadSetting("Settings", "CurrentGroupType");
            SelectGroup(string.IsNullOrEmpty(groupType) ? "XX" : groupType);
            var matchMode = CfgOperation.ReadSetting("Settings", "MatchMode");
            SelectMode(string.IsNullOrEmpty(matchMode) ? "R" : matchMode);

            btnOK.BtnClick += BtnOK_BtnClick;
            btnCancel.BtnClick += (sender, e) => Close();
            MouseDown += (sender, e) => GtrControls.Controls.Utils.ControlHelper.MoveWindow(Handle);
            Load += ControllerSet_Load;
            FormClosed += ControllerSet_FormClosed;
        }

        /// <summary>
        ///     打开设置窗口，centerOnOwner 为真时居中于主窗口
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, bool centerOnOwner, Controller controller,
            int targetCount, int matchTime, int testTime)
        {
            using (var dialog = new ControllerSet(controller, targetCount, matchTime, testTime))
            {
                dialog.StartPosition = centerOnOwner ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                return dialog.ShowDialog(owner);
            }
        }

        #endregion

        #region 事件

        /// <summary>
        ///     显示遥控器信息，并询问其模式
        /// </summary>
        private void ControllerSet_Load(object sender, EventArgs e)
        {
            lblPort.Text = "端口：" + _controller.PortName;
            ShowVersion(_controller.VersionNo);
            _controller.SetVersionCallBack(ShowVersion);
            _controller.SetModeCallBack(ShowMode);
            _controller.SendModeRequest();
        }

        /// <summary>
        ///     窗口关闭后遥控器不再回调本窗口
        /// </summary>
        private void ControllerSet_FormClosed(object sender, FormClosedEventArgs e)
        {
            _controller.SetVersionCallBack(null);
            _controller.SetModeCallBack(null);
        }

        private void BtnOK_BtnClick(object sender, EventArgs e)
        {
            try
            {
                SaveSettings();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ControllerSet SaveSettings：" + ex);
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
            }
        }

        #endregion

        #region 方法

        /// <summary>
        ///     写入设置，并以所显示的目标覆盖该模式的目标表
        /// </summary>
        internal void SaveSettings()
        {
            CfgOperation.WriteSetting("Settings", "MatchCaption", txtCaption.InputText);
            CfgOperation.WriteSetting("Settings", "TargetCount", txtTargetCount.InputText);
            CfgOperation.WriteSetting("Settings", "MatchTime", txtMatchTime.InputText);
            CfgOperation.WriteSetting("Settings", "TestTime", txtTestTime.InputText);
            CfgOperation.WriteSetting("Settings", "CurrentGroupType", _groupType);
            CfgOperation.WriteSetting("Settings", "MatchMode", _matchMode);
            ExcelOperation.ImportToSingleSheetWithCover(ConstInfo.TargetsFileName, TargetsSheet(_matchMode), _targets);
            LogHelper.LogInfo($"比赛设置已保存：{_matchMode} {_groupType} 目标数 {txtTargetCount.InputText}");
        }

        private static string TargetsSheet(string matchMode)
        {
            return matchMode == "RandA" ? ConstInfo.DetectAndATargetsSheet : ConstInfo.DetectTargetsSheet;
        }

        internal void SelectGroup(string groupType)
        {
            _groupType = groupType;
            CheckRadio(new[] {rbXX, rbCZ, rbGZ}, groupType);
        }

        /// <summary>
        ///     切换模式时显示该模式的目标
        /// </summary>
        internal void SelectMode(string matchMode)
        {
            _matchMode = matchMode;
            CheckRadio(new[] {rbR, rbRandA}, matchMode);
            try
            {
                _targets = ExcelOperation.GetEntities<TargetsSetting>(ConstInfo.TargetsFileName, TargetsSheet(matchMode));
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ControllerSet SelectMode：" + ex);
                _targets = new List<TargetsSetting>();
            }
            dgvTargets.DataSource = _targets;
        }

        private static void CheckRadio(Label[] radios, string code)
        {
            foreach (var radio in radios)
                radio.Image = (string) radio.Tag == code ? Resources.RadioBtn_Checked : Resources.RadioBtn;
        }

        private void ShowVersion(string versionNo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(ShowVersion), versionNo);
                return;
            }
            lblVersion.Text = "版本：" + versionNo;
        }

        private void ShowMode(string mode)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(ShowMode), mode);
                return;
            }
            lblMode.Text = "模式：" + mode;
        }

        #endregion
    }
}
