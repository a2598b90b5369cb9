/*
 * Edits the player roster for the current match mode and group. The mode picks the workbook file
 * and the entity type; the group picks the sheet. Import, add-round and delete each send their
 * change through RunAndShow, which shows any returned message or exception text and then reloads
 * the grid from the file, so the grid mirrors the workbook after each change. Import appends
 * round-1 records to each group's own sheet, add-round copies the selected player as its next
 * round, and delete removes the player's matching rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GtrCommonUtil;
using GtrCommonUtil.FileOperation;
using GtrCommonUtil.LogUtil;
using GtrControls.Controls.Models;
using GtrControls.Forms;
using NPOIUtil;
using ReconnaissanceAttackReferee.Models;

namespace ReconnaissanceAttackReferee
{
    /// <summary>
    ///     队员名单编辑：当前模式、当前组别的各轮次；导入报名表、添加轮次、删除队员
    /// </summary>
    public partial class EditPlayerList : Form
    {
        #region 字段

        /// <summary>
        /// Any setting other than "RandA" falls back to "R"; this value picks the file, the entity
        /// type read and written, and the label text.
        /// </summary>
        private readonly string _matchMode;
        private readonly string _groupSheet;
        private readonly string _fileName;

        #endregion

        #region 构造

        public EditPlayerList()
        {
            InitializeComponent();
            _matchMode = CfgOperation.ReadSetting("Settings", "MatchMode") == "RandA" ? "RandA" : "R";
            _fileName = _matchMode == "RandA" ? ConstInfo.PlayersFileNameRA : ConstInfo.PlayersFileNameR;
            // 与主窗口 ReadSettings 相同的组别对应
            switch (CfgOperation.ReadSetting("Settings", "CurrentGroupType"))
            {
                // An empty or "XX" group type means 小学组, "CZ" means 初中组, and any other value,
                // including unknown codes, falls to 高中组.
                case "":
                case "XX":
                    _groupSheet = "小学组";
                    break;
                case "CZ":
                    _groupSheet = "初中组";
                    break;
                default:
                    _groupSheet = "高中组";
                    break;
            }
            lblInfo.Text = $"模式：{(_matchMode == "RandA" ? "察打一体" : "侦察")}    组别：{_groupSheet}";

            dgvPlayers.IsShowCheckBox = false;
            // Widths are percentages that add up to 100 (20+20+30+12+18); each DataField binds to
            // the player property of that name.
            dgvPlayers.Columns = new List<DataGridViewColumnEntity>
            {
                new DataGridViewColumnEntity {DataField = "No", HeadText = "编号", Width = 20, WidthType = SizeType.Percent},
                new DataGridViewColumnEntity {DataField = "Name", HeadText = "姓名", Width = 20, WidthType = SizeType.Percent},
                new DataGridViewColumnEntity {DataField = "Team", HeadText = "队伍名", Width = 30, WidthType = SizeType.Percent},
                new DataGridViewColumnEntity {DataField = "MatchNumber", HeadText = "轮次", Width = 12, WidthType = SizeType.Percent},
                new DataGridViewColumnEntity {DataField = "Status", HeadText = "状态", Width = 18, WidthType = SizeType.Percent}
            };

            btnImport.BtnClick += BtnImport_BtnClick;
            btnAddRound.BtnClick += BtnAddRound_BtnClick;
            btnDelete.BtnClick += BtnDelete_BtnClick;
            btnClose.BtnClick += (sender, e) => Close();
            // The form has no border, so dragging anywhere on its background moves the window.
            MouseDown += (sender, e) => GtrControls.Controls.Utils.ControlHelper.MoveWindow(Handle);
            // Fills the grid before the dialog is first shown.
            RefreshList();
        }

        /// <summary>
        ///     打开名单编辑窗口，centerOnOwner 为真时居中于主窗口
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, bool centerOnOwner)
        {
            // The using disposes the form once the modal loop returns; StartPosition overrides the
            // designer's CenterParent when centerOnOwner is false.
            using (var dialog = new EditPlayerList())
            {
                dialog.StartPosition = centerOnOwner ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                return dialog.ShowDialog(owner);
            }
        }

        #endregion

        #region 事件

        private void BtnImport_BtnClick(object sender, EventArgs e)
        {
            using (var fileDialog = new OpenFileDialog {Filter = "报名表(*.xls;*.xlsx)|*.xls;*.xlsx", Title = "导入报名表"})
            {
                // Cancelling the file dialog returns before any change or refresh.
                if (fileDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                RunAndShow(() => ImportFile(fileDialog.FileName));
            }
        }

        private void BtnAddRound_BtnClick(object sender, EventArgs e)
        {
            // With no row selected AddRound receives null and throws, and RunAndShow shows that
            // text.
            RunAndShow(() => AddRound(dgvPlayers.SelectRow?.DataSource as PlayerInfo));
        }

        private void BtnDelete_BtnClick(object sender, EventArgs e)
        {
            var player = dgvPlayers.SelectRow?.DataSource as PlayerInfo;
            // Confirmation is asked only when a row is selected; with none, DeletePlayer throws
            // and its message is shown instead.
            if (player != null && GtrMessageBox.ShowDialogResult(this, $"是否删除队员 {player.Name} 的所有轮次？", "询问",
                    MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            RunAndShow(() =>
            {
                DeletePlayer(player);
                // Empty text tells RunAndShow that a successful delete needs no message.
                return string.Empty;
            });
        }

        /// <summary>
        ///     执行一项修改，显示其提示信息或错误，然后刷新名单
        /// </summary>
        private void RunAndShow(Func<string> change)
        {
            try
            {
                var message = change();
                if (!string.IsNullOrEmpty(message))
                    GtrMessageBox.ShowDialogResult(this, message, "提示", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("EditPlayerList：" + ex);
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
            }
            // Runs after success and after failure, so the grid is reloaded from whatever the
            // change left in the file.
            RefreshList();
        }

        #endregion

        #region 方法

        internal void RefreshList()
        {
            if (_matchMode == "RandA")
                dgvPlayers.DataSource = ReadPlayers<DetectAndAPlayerInfo>();
            else
                dgvPlayers.DataSource = ReadPlayers<DetectPlayerInfo>();
        }

        private List<T> ReadPlayers<T>()
        {
            // A missing file or missing group sheet yields an empty list, so a fresh setup shows
            // an empty grid instead of failing.
            if (!File.Exists(_fileName) || !ExcelOperation.TableExits(_fileName, _groupSheet))
                return new List<T>();
            return ExcelOperation.GetEntities<T>(_fileName, _groupSheet);
        }

        /// <summary>
        ///     导入报名表：表头须含全部导入列；重复行去掉后按组别追加到各组的表，返回重复提示
        /// </summary>
        internal string ImportFile(string fileName)
        {
            var headers = ExcelOperation.GetHeadersIndex(fileName);
            // Every required import header must be present; for example, two absent headers are
            // named together in one exception and nothing is written.
            var missing = ConstInfo.ImportHeaders.Where(header => !headers.ContainsKey(header)).ToList();
            if (missing.Any())
                throw new Exception("报名表缺少列：" + string.Join("、", missing));

            // Only the first sheet is read, and rows that ImportPlayerDistinctCompare treats as
            // duplicates are dropped before anything is written.
            var players = ExcelOperation.GetEntities<ImportPlayerInfo>(fileName, 0)
                .Distinct(new ImportPlayerDistinctCompare()).ToList();
            return _matchMode == "RandA"
                ? AppendGroups<DetectAndAPlayerInfo>(players)
                : AppendGroups<DetectPlayerInfo>(players);
        }

        private string AppendGroups<T>(List<ImportPlayerInfo> players) where T : PlayerInfo, new()
        {
            var messages = new List<string>();
            // Rows go to the sheet named by each player's Group_Type, not only the current group;
            // for example, three 小学组 players and one 初中组 player make two append calls, each with
            // round 1.
            foreach (var group in players.GroupBy(player => player.Group_Type))
            {
                var message = ExcelOperation.AppendFileRange(_fileName, group.Key,
                    group.Select(player => NewRound<T>(player, 1)).ToList());
                if (!string.IsNullOrEmpty(message))
                    messages.Add(group.Key + "：" + message);
            }
            LogHelper.LogInfo($"导入报名表 {players.Count} 人");
            // Messages are joined with no separator; an empty result means no group reported
            // anything.
            return string.Concat(messages);
        }

        /// <summary>
        ///     为选中的队员添加一轮：队员信息相同，轮次为其最高轮次加一，未完成，无成绩
        /// </summary>
        internal string AddRound(PlayerInfo selected)
        {
            if (selected == null)
                throw new Exception("请先选中一名队员！");
            object player = new ImportPlayerInfo();
            // Copying into an import record lets NewRound build the row as an import does;
            // clearing Status makes it keep the new record's default status.
            CommonUtil.DeepCopyByReflect<object>(selected, ref player);
            ((ImportPlayerInfo) player).Status = string.Empty;

            // The next round comes from the grid rows with the same No and Name; for example,
            // rounds 1 and 2 present give round 3.
            var round = ((IEnumerable<PlayerInfo>) dgvPlayers.DataSource)
                .Where(record => record.No == selected.No && record.Name == selected.Name)
                .Max(MatchNumber) + 1;
            LogHelper.LogInfo($"队员：{selected.Name} 添加第{round}轮");
            if (_matchMode == "RandA")
                return ExcelOperation.AddFileData(_fileName, _groupSheet,
                    NewRound<DetectAndAPlayerInfo>((ImportPlayerInfo) player, round));
            return ExcelOperation.AddFileData(_fileName, _groupSheet,
                NewRound<DetectPlayerInfo>((ImportPlayerInfo) player, round));
        }

        /// <summary>
        ///     删除选中队员的所有轮次
        /// </summary>
        internal void DeletePlayer(PlayerInfo selected)
        {
            if (selected == null)
                throw new Exception("请先选中一名队员！");
            // Delete is called with the concrete type so rows are read back as that type and
            // matched on its DeleteCondition properties.
            if (selected is DetectAndAPlayerInfo detectAndAPlayer)
                ExcelOperation.Delete(_fileName, _groupSheet, detectAndAPlayer);
            else
                ExcelOperation.Delete(_fileName, _groupSheet, (DetectPlayerInfo) selected);
            LogHelper.LogInfo($"队员：{selected.Name} 已删除");
        }

        /// <summary>
        ///     由报名信息生成一轮记录；报名表比赛状态为空时保留记录自身的“未完成”
        /// </summary>
        private static T NewRound<T>(ImportPlayerInfo player, int round) where T : PlayerInfo, new()
        {
            object record = new T();
            // The default status is captured before the copy overwrites it, then restored when the
            // import left Status empty.
            var status = ((T) record).Status;
            CommonUtil.DeepCopyByReflect<object>(player, ref record);
            if (string.IsNullOrEmpty(player.Status))
                ((T) record).Status = status;
            // MatchNumber is set through the concrete type it belongs to, so T must be one of
            // these two types.
            if (record is DetectAndAPlayerInfo detectAndAPlayer)
                detectAndAPlayer.MatchNumber = round;
            else
                ((DetectPlayerInfo) record).MatchNumber = round;
            return (T) record;
        }

        /// <summary>
        /// Passed to AddRound's Max to read the round number from either concrete type.
        /// </summary>
        private static int MatchNumber(PlayerInfo player)
        {
            return player is DetectAndAPlayerInfo detectAndAPlayer
                ? detectAndAPlayer.MatchNumber
                : ((DetectPlayerInfo) player).MatchNumber;
        }

        #endregion
    }
}
