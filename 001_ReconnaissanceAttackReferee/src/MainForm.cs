/*
 * Runs the referee screen for a timed drone reconnaissance match, with an optional strike stage
 * when the match mode is "RandA". ReadSettings picks the mode, group, times and target sheet from
 * the config and Excel files, then binds the score boards to one player object held in
 * _CurrentPlayer. QueryFile loads that group's rows into the grid. For each run the operator
 * selects a row, draws random targets and waits until SendRandomTask gets them to the controller;
 * only then does MatchBegin start the countdown. While the countdown runs, FindTargetEvent records
 * each target the controller reports, and Ending writes the result to the workbook. The confirm
 * buttons then total the scores, mark each player's best attempt and re-sort the sheet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GtrCommonUtil;
using GtrCommonUtil.FileOperation;
using GtrCommonUtil.LogUtil;
using GtrControls.Controls.Models;
using GtrControls.Controls.Utils;
using GtrControls.Forms;
using NPOIUtil;
using ReconnaissanceAttackReferee.Controls;
using ReconnaissanceAttackReferee.Models;
using ReconnaissanceAttackReferee.Properties;
using ReconnaissanceAttackReferee.Utils;
using ReconnaissanceAttackReferee.ViewModels;

namespace ReconnaissanceAttackReferee
{
    public partial class MainForm : Form
    {
        #region 字段

        #region SerialPort

        private const int WM_DEVICECHANGE = 0x219; //系统的硬件信息改变、
        private const int DBT_DEVICEARRIVAL = 0x8000; //插入设备
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004; //设备拔出
        private const uint DBT_DEVTYP_PORT = 0x0003; //串口设备

        #endregion

        /// <summary>
        /// Target ids from the last draw, in draw order. MatchBegin refuses to start while this is
        /// empty, and ResetRandomAndBegin clears it after every run, so each run needs a fresh
        /// draw.
        /// </summary>
        private List<int> IDList = new List<int>();
        /// <summary>
        /// Number of targets drawn per run. It starts at 3, is replaced by the TargetCount setting,
        /// and appears in the draw button's caption.
        /// </summary>
        private int _targetCount = 3;
        /// <summary>
        /// Length of a scored run in seconds. It also caps the recorded DetectTime and TotalTime,
        /// and the TotalTime override on the strike-mode board uses it as the full time.
        /// </summary>
        private int _matchTime = 120;
        /// <summary>
        /// Countdown length in seconds for a test run started with the test button.
        /// </summary>
        private int _testTime = 30;
        /// <summary>
        /// Static, so the same controller connection is reused if the form loads again.
        /// MainForm_Load creates it only when it is still null.
        /// </summary>
        private static Controller _controller;

        /// <summary>
        /// True from MatchBegin until Ending calls ResetRandomAndBegin. Begin, test, settings,
        /// confirm and close all check it to refuse or ignore actions during a run.
        /// </summary>
        private bool _AlreadyBegin;
        /// <summary>
        /// Scales the form from its 1920x1080 design size, and supplies the width and font factors
        /// that dynamically built controls divide by.
        /// </summary>
        private readonly AutoSizeFormClass _AutoSize = new AutoSizeFormClass();
        /// <summary>
        /// Stop request for both countdown loops, set by the end and reset actions. Ending also
        /// reads it: false means the clock ran out and the full match time is recorded; true means
        /// an early stop and the measured elapsed time is recorded.
        /// </summary>
        private bool _CancellTimeTick;
        /// <summary>
        /// The single object every score board is bound to. ReadSettings gives it runtime type
        /// DetectPlayerInfo or DetectAndAPlayerInfo, and the casts elsewhere rely on that type
        /// matching _MatchMode.
        /// </summary>
        private PlayerInfo _CurrentPlayer = new DetectPlayerInfo();
        /// <summary>
        /// Measures time since MatchBegin. Both the countdown and the recorded detect and total
        /// times are derived from it.
        /// </summary>
        private readonly Stopwatch _detectWatch = new Stopwatch();
        /// <summary>
        /// Player workbook for the current mode, set by ReadSettings. QueryFile, the draw and
        /// Ending all read and write this file.
        /// </summary>
        private string _FileName = string.Empty;
        /// <summary>
        /// "RandA" selects the reconnaissance-plus-strike layout. Any other value, including the
        /// default "R", selects plain reconnaissance.
        /// </summary>
        private string _MatchMode = "R";

        /// <summary>
        /// When true, found targets still light up, but FindTargetEvent and Ending record nothing
        /// for the player.
        /// </summary>
        private bool _TestMode;

        //是否已发送目标
        private bool _IsSent;

        /// <summary>
        /// Target settings for the current mode. Entries are looked up by TargetName, matched
        /// against a control's Tag, and by ID, matched against the id the controller reports.
        /// </summary>
        private List<TargetsSetting> _targets;
        /// <summary>
        /// Set by the reset action, so that Ending wipes the run's results instead of scoring them.
        /// </summary>
        private bool _resetMatch;
        /// <summary>
        /// Remaining whole seconds. UpdateTime writes it once a second; UpdateTimeControl copies it
        /// to the dial every 10 ms.
        /// </summary>
        private int _timeValue;
        private double _detectTime = 120;

        #endregion

        #region 构造

        /// <summary>
        /// Only handlers that need no settings or controller are wired here. Grid, score board and
        /// target handlers are wired in MainForm_Load, after scaling.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            label10.Text = "队员信息";
            label4.Text = "得分";
            lblNameTag.Text = "当前任务队员：";
            // Records the design size so that AutoScale in MainForm_Load can resize everything to
            // the actual screen.
            _AutoSize.GetControlSize(this, 1920, 1080);
            // Shows the default 120 seconds until ReadSettings replaces it with the configured
            // match time.
            epTickTime.MaxValue = _matchTime;
            epTickTime.Value = _matchTime;
            Load += MainForm_Load;
            MouseDown += MainForm_MouseDown;
            btnSettings.Click += btnControllerSet_Click;
            btnBegin.Click += BtnBegin_Click;
            btnEnd.Click += BtnEnd_Click;
            btnRandom.BtnClick += BtnRandom_BtnClick;
            btnTest.Click += BtnTest_Click;
            btnReset.Click += BtnReset_Click;
            btnFindOne.BtnClick += BtnFindOne_BtnClick;
            toolTip1.ToolTipIcon = ToolTipIcon.Info;
            toolTip1.IsBalloon = true;
            dgvGroupList.IsShowCheckBox = false;
            // Stays empty except during a test run, when BtnTest_Click shows the drawn targets.
            lblTestTargets.Text = "";
        }

        #endregion

        #region 事件

        /// <summary>
        ///     调试
        /// </summary>
        private void BtnTest_Click(object sender, EventArgs e)
        {
            try
            {
                // A test cannot start over a run that is already in progress.
                if (_AlreadyBegin)
                    return;

                // Set before MatchBegin so that the background tasks and FindTargetEvent already
                // treat the run as unscored.
                _TestMode = true;
                MatchBegin(_testTime);
                // The operator sees which targets the test run uses, because a test run does not
                // fill the score boards.
                lblTestTargets.Text = "调试环节目标：" + _CurrentPlayer.RandomTargets;
            }
            catch (Exception ex)
            {
                // A refused start leaves no test run behind, so the next run is scored.
                _TestMode = false;
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
                LogHelper.LogError("BtnBegin_Click：" + ex);
            }
        }

        /// <summary>
        ///     重置
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset only means something while a run is active. Ctrl+R also reaches this
                // handler through ProcessCmdKey.
                if (!_AlreadyBegin)
                    return;
                if (GtrMessageBox.ShowDialogResult(this, "是否重置任务？", "询问", MessageBoxButtons.OKCancel) ==
                    DialogResult.OK)
                {
                    // Both flags are needed. _CancellTimeTick makes TimeTick exit and call Ending,
                    // and _resetMatch makes Ending clear the player's results instead of saving a
                    // score. Ending then clears both flags.
                    _resetMatch = true;
                    _CancellTimeTick = true;
                    LogHelper.LogInfo("队员：" + lblPlayerName.Text + " 任务重置！");
                }
            }
            catch (Exception x)
            {
                LogHelper.LogError(x.ToString());
            }
        }

        /// <summary>
        ///     窗体拖动
        /// </summary>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            // The form has no border, so pressing the mouse on its background is what lets the
            // operator drag the window.
            ControlHelper.MoveWindow(Handle);
        }

        /// <summary>
        ///     列表选项改变
        /// </summary>
        private void DgvGroupList_ItemClick(object sender, DataGridViewEventArgs e)
        {
            try
            {
                // The mode is read from the label text that ReadSettings sets. The row's data is
                // cast to the matching player type and copied into _CurrentPlayer, the object the
                // boards are bound to.
                if (lblGameMode.Text.Equals("侦察", StringComparison.CurrentCulture))
                    CommonUtil.DeepCopyByReflect<PlayerInfo>(
                        (DetectPlayerInfo) dgvGroupList.Rows[e.RowIndex].DataSource, ref _CurrentPlayer);
                else
                    CommonUtil.DeepCopyByReflect<PlayerInfo>(
                        (DetectAndAPlayerInfo) dgvGroupList.Rows[e.RowIndex].DataSource, ref _CurrentPlayer);

                // Redraws the 16 targets for the newly selected player; a finished player gets
                // found and missed targets marked.
                SetTargets();

                ResetTickTime(_matchTime);

                // Drops any draw made for the previous player, so this player must draw and send
                // their own targets.
                ResetRandomAndBegin();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("DgvGroupList_ItemClick " + ex);
            }
        }

        /// <summary>
        ///     随机抽目标
        /// </summary>
        private void BtnRandom_BtnClick(object sender, EventArgs e)
        {
            try
            {
                // Drawing needs a live controller, because the draw is sent to it straight away.
                if (!_controller.IsConnected)
                    throw new Exception("请先确认遥控器以及飞机的连接状态");

                CheckSelected();

                // A finished player keeps the targets already drawn and recorded for them.
                if (_CurrentPlayer.Status.Equals("已完成", StringComparison.CurrentCulture))
                    throw new Exception("该名队员已完成，不能重新抽取目标！");

                // The caption "发送" is set only when every send attempt failed. In that case the
                // existing IDList is sent again without a new draw.
                if (!btnRandom.BtnText.Equals("发送", StringComparison.CurrentCulture))
                {
                    var rh = new RandomHelper();
                    // The settings are copied into a new list first, so Lottery never works on
                    // _targets itself.
                    var array = new TargetsSetting[_targets.Count];
                    _targets.CopyTo(array);
                    IDList = rh.Lottery(_targetCount, array.ToList());

                    UpdateRandomBtn(false, "已抽取");

                    // Each id is turned into its EnumTargets member name and the names are joined
                    // with '-'; three drawn ids give a string of the form "Name1-Name2-Name3".
                    // FindTargetEvent and SetTargets later test membership against this string.
                    _CurrentPlayer.RandomTargets = string.Join("-", IDList.Select(id => (EnumTargets) id));

                    // The draw is saved to the workbook at once, so the drawn targets are kept
                    // even if no run follows.
                    if (_MatchMode == "RandA")
                        ExcelOperation.Update(_FileName, lblGroupType.Text,
                            (DetectAndAPlayerInfo) _CurrentPlayer);
                    else
                        ExcelOperation.Update(_FileName, lblGroupType.Text,
                            (DetectPlayerInfo) _CurrentPlayer);


                    LogHelper.LogInfo("队员：" + lblPlayerName.Text + "  随机目标：" +
                                      _CurrentPlayer.RandomTargets);
                }


                // Disables the button while sending. SendRandomTask later sets its final caption
                // from a background thread.
                UpdateRandomBtn(false, "发送中");

                var randomNums = IDList.Select(id => id.ToString()).ToArray();

                // Clears the controller's previous send state before the new targets go out.
                _controller.ResetSendRandState();
                SendRandomTask(randomNums);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        ///     查找选项
        /// </summary>
        private void BtnFindOne_BtnClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing to search until the grid has rows and a player object exists.
                if (dgvGroupList.Rows.Count == 0 || _CurrentPlayer == null)
                    return;

                var keyWord = txtFindKeyword.Text;

                // The player type picks the search: in reconnaissance mode by a substring of the
                // number, in strike mode by a substring of the team name. The first match in grid
                // order is selected.
                if (_CurrentPlayer is DetectPlayerInfo)
                {
                    var dataSource = dgvGroupList.DataSource as List<DetectPlayerInfo>;
                    var findData = dataSource
                        .Where(player => player.No.Contains(keyWord))
                        .ToList();

                    if (!findData.Any())
                        throw new Exception("选手不存在");

                    // The index in the bound list is used as the grid row index, so the list order
                    // must match the displayed order.
                    dgvGroupList.SelectRowByIndex(dataSource.IndexOf(findData.First()));
                }

                else if (_CurrentPlayer is DetectAndAPlayerInfo)
                {
                    var dataSource = dgvGroupList.DataSource as List<DetectAndAPlayerInfo>;
                    var findData = dataSource
                        .Where(player => player.Team.Contains(keyWord))
                        .ToList();

                    if (!findData.Any())
                        throw new Exception("队伍不存在");

                    dgvGroupList.SelectRowByIndex(dataSource.IndexOf(findData.First()));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        ///     结束任务
        /// </summary>
        private void BtnEnd_Click(object sender, EventArgs e)
        {
            // Space reaches this handler through ProcessCmdKey even when nothing runs, so idle
            // presses are ignored.
            if (!_AlreadyBegin)
                return;
            var message = "是否提前结束任务？";
            if (_TestMode)
                message = "是否提前结束调试？";
            if (_AlreadyBegin && DialogResult.Yes !=
                GtrMessageBox.ShowDialogResult(this, message, "询问", MessageBoxButtons.YesNo))
                return;
            // Only raises the stop flag. TimeTick sees it within about 10 ms and calls Ending,
            // which records the elapsed time as the total time.
            _CancellTimeTick = true;
        }

        /// <summary>
        ///     开始任务
        /// </summary>
        private void BtnBegin_Click(object sender, EventArgs e)
        {
            try
            {
                if (_AlreadyBegin)
                    return;

                // MatchBegin throws when the controller is offline, no row is selected or no
                // targets have been sent. The message is then shown to the operator and no sound
                // plays.
                MatchBegin(_matchTime);

                PlayMusic2(AppDomain.CurrentDomain.BaseDirectory + "Music\\Begin.mp3");
            }
            catch (Exception ex)
            {
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
                LogHelper.LogError("BtnBegin_Click：" + ex);
            }
        }

        /// <summary>
        ///     比赛设置
        /// </summary>
        private void btnControllerSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (_AlreadyBegin)
                    throw new Exception("任务进行中");

                // The dialog is given the controller and the current count and times so it can
                // show and change them.
                if (ControllerSet.ShowDialog(this, true, _controller, _targetCount, _matchTime, _testTime) !=
                    DialogResult.OK)
                    return;

                // A saved change can switch mode or group, so settings, bindings and the player
                // list are all rebuilt and the first row is selected.
                ReadSettings();
                QueryFile(0);
            }
            catch (Exception ex)
            {
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
                LogHelper.LogError("btnControllerSet_Click：" + ex);
            }
        }

        /// <summary>
        ///     窗体加载
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Avoids opening the serial controller and the Excel files inside the designer.
                if (ControlHelper.IsDesignMode()) return;

                _AutoSize.AutoScale(this, false, true);

                // The font is rebuilt after scaling as 15 pt divided by FontScale.
                btnRandom.BtnFont = new Font("微软雅黑", 15f / _AutoSize.FontScale, FontStyle.Bold);

                if (_controller == null)
                    _controller = new Controller(ReceiveEvent, FindTargetEvent);

                // Connection changes arrive from the controller and are marshalled to the UI
                // thread by SetConnectState, which swaps the status icon.
                _controller.ConnectionChanged += SetConnectState;
                _controller.AcceptPort();

                dgvGroupList.ItemClick += DgvGroupList_ItemClick;
                btnEditPlayerList.BtnClick += BtnEditPlayerList_BtnClick;
                btnPreGroup.BtnClick += BtnPreGroup_BtnClick;
                btnNextGroup.BtnClick += BtnNextGroup_BtnClick;
                btnConfirmScoreA.Click += BtnConfirmScoreA_Click;
                btnConfirmScore.Click += BtnConfirmScore_Click;
                gtrLandScoreA.ScoreClick += GtrLandScoreA_ScoreClick;
                gtrLandScore.ScoreClick += GtrLandScore_ScoreClick;
                gtrTotalTimeA.ReadOnly = false;
                gtrTotalTimeA.ScoreClick += GtrTotalTimeA_ScoreClick;

                // All 16 target controls, named target1 to target16, share one click handler for
                // strike selection. A missing control makes the cast throw, and the catch below
                // then skips the rest of loading.
                for (var i = 1; i <= 16; i++)
                    ((GtrDetectionTarget) Controls.Find($"target{i}", false).FirstOrDefault()).CheckedClickEvent +=
                        Target_CheckedClickEvent;

                // Order matters: ReadSettings sets _FileName and the mode label, which QueryFile
                // needs to open the right workbook and sheet.
                ReadSettings();
                QueryFile(0);
                // Blocks with a progress dialog for up to five seconds and ends the program if no
                // controller is linked.
                ControllerLink();

                // Log and backup folders are cleaned with 7 as the retention argument.
                CommonUtil.CleanUPPath(ConstInfo.LogFilePath, 7);
                CommonUtil.CleanUPPath(ConstInfo.BackUpPath, 7);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        ///     得分项目被点击
        /// </summary>
        private void Target_CheckedClickEvent(object sender, EventArgs e)
        {
            try
            {
                var ctrlTarget = sender as GtrDetectionTarget;

                // First throws if no target setting has this control's Tag; the catch below then
                // only logs it.
                var target = _targets.Where(tar => tar.TargetName == ctrlTarget.Tag.ToString()).First();

                if (ctrlTarget.Checked)
                {
                    // Every entry is stored as "Name-", so the piece count after splitting is
                    // entries plus one. "" gives 1, one entry gives 2, two entries give 3, so a
                    // third pick is refused and unticked.
                    if ((_CurrentPlayer as DetectAndAPlayerInfo).AttackTargets.Split('-').Length > 2)
                    {
                        ctrlTarget.Checked = false;
                        GtrMessageBox.ShowDialogResult(this, "打击目标最多不能超过2个", "提示", MessageBoxButtons.OK);
                        return;
                    }

                    (_CurrentPlayer as DetectAndAPlayerInfo).AttackTargets += target.TargetName + "-";
                    (_CurrentPlayer as DetectAndAPlayerInfo).AttackScore += target.AttackScore;
                }
                else
                {
                    (_CurrentPlayer as DetectAndAPlayerInfo).AttackTargets =
                        (_CurrentPlayer as DetectAndAPlayerInfo).AttackTargets.Replace(target.TargetName + "-", "");
                    (_CurrentPlayer as DetectAndAPlayerInfo).AttackScore -= target.AttackScore;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        #endregion

        #region 方法

        /// <summary>
        ///     检测遥控器连接
        /// </summary>
        private void ControllerLink()
        {
            // Cancellation is enabled so the DoWork loop can set Cancel once a link is seen and
            // close the dialog early.
            var worker = new BackgroundWorker {WorkerSupportsCancellation = true};
            var dialog = new GtrProgressDialog(worker, ProgressBarStyle.Continuous, false);

            worker.DoWork += (obj, args) =>
            {
                var begin = DateTime.Now;
                var value = 0;
                // Polls every 50 ms for at most five seconds. Progress goes up by 2 per poll and
                // stops at 100, which it reaches after about 2.5 seconds.
                while ((DateTime.Now - begin).TotalSeconds < 5)
                {
                    if (value <= 98)
                        value += 2;

                    worker.ReportProgress(value, "检测遥控器中...");

                    Thread.Sleep(50);
                    if (_controller.IsLinked)
                    {
                        args.Cancel = true;
                        return;
                    }
                }
            };

            dialog.ShowDialog(this, true);

            // Checks the link after the dialog closes, whether it closed because a link was found
            // or because time ran out.
            CheckLinked();
        }

        private void CheckLinked()
        {
            // This may run off the UI thread, and the message box must be shown from the UI
            // thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(CheckLinked));
                return;
            }

            if (!_controller.IsLinked)
            {
                GtrMessageBox.ShowDialogResult(this, "请插入小鸟飞飞酷飞遥控器，再使用本软件！", "提示",
                    MessageBoxButtons.OK);
                // The whole process exits when no controller is found; the form cannot be used
                // without one.
                Environment.Exit(0);
            }
        }

        private void CheckSelected()
        {
            // Both the grid's selection and the player object must exist. Every action that
            // touches a specific player calls this first.
            if (dgvGroupList.SelectRow == null || dgvGroupList.SelectRows.Count <= 0 || _CurrentPlayer == null)
                throw new Exception("请先选中一名队员！");
        }

        private void CheckBeforeConfirm()
        {
            CheckSelected();
            // Only a player whose status is the unfinished text is rejected. Any other status,
            // including the finished one, may be confirmed.
            if (_CurrentPlayer.Status.Equals("未完成", StringComparison.CurrentCulture))
                throw new Exception("该队员尚未完成！");
        }

        //确认得分A
        private void BtnConfirmScoreA_Click(object sender, EventArgs e)
        {
            try
            {
                // Scores cannot be confirmed during a run, because the bound values are still
                // changing.
                if (_AlreadyBegin)
                    return;

                CheckBeforeConfirm();

                // Violation boards show zero or negative values, so adding them deducts points.
                var violationScore = 0;
                foreach (GtrScoreBoard scoreBoard in pnlVScoresBoardA.Controls)
                    violationScore += int.Parse(scoreBoard.ScoreText);

                // Never below zero. For example, detect 100, attack 100, landing 0 and violations
                // -250 sum to -50, and 0 is stored.
                var totalScore = Math.Max(0,
                    _CurrentPlayer.DetectScore + (_CurrentPlayer as DetectAndAPlayerInfo).AttackScore +
                    _CurrentPlayer.LandScore + violationScore);

                if (GtrMessageBox.ShowDialogResult(this, $"总分:{totalScore}\r\n总用时:{gtrTotalTimeA.ScoreText}\r\n" +
                                                         $"侦察时间:{gtrDetectTimeA.ScoreText}\r\n是否确认？",
                        "成绩确认", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;

                _CurrentPlayer.TotalScore = totalScore;


                var data = dgvGroupList.DataSource as List<DetectAndAPlayerInfo>;

                // One row per attempt, identified by number, name and attempt count. The confirmed
                // values are copied into that row of the bound list.
                var currentData = data.Find(player => player.No == _CurrentPlayer.No &&
                                                      player.Name == _CurrentPlayer.Name &&
                                                      player.MatchNumber == (_CurrentPlayer as DetectAndAPlayerInfo).MatchNumber);


                CommonUtil.DeepCopyByReflect((DetectAndAPlayerInfo) _CurrentPlayer, ref currentData);

                // All attempts by the same player are marked "False". DetectAndAPlayerSortCompare
                // then puts the attempt to keep first, and that one is marked "True".
                var tempCurrent = data.Where(player => player.No == _CurrentPlayer.No
                                                       && player.Name == _CurrentPlayer.Name).ToList();

                tempCurrent.ForEach(record => record.IsBest = "False");

                tempCurrent.Sort(new DetectAndAPlayerSortCompare());

                tempCurrent.First().IsBest = "True";


                // Each player's attempts are first sorted by score (high first), then total time,
                // then detect time (short first). Players are then ordered by their first, best
                // attempt, so a player whose best is 300 comes before one whose best is 250.
                var newData = data
                    .GroupBy(player => player.No)
                    .SelectMany(group => group
                        .OrderByDescending(player => player.TotalScore)
                        .ThenBy(player => player.TotalTime)
                        .ThenBy(player => player.DetectTime)
                        .ToList())
                    .ToList()
                    .GroupBy(record => record.No)
                    .OrderByDescending(group => group.First().TotalScore)
                    .ThenBy(group => group.First().TotalTime)
                    .ThenBy(group => group.First().DetectTime)
                    .SelectMany(group => group.ToList())
                    .ToList();

                // The whole group sheet is overwritten with the re-sorted list.
                ExcelOperation.ImportToSingleSheetWithCover(ConstInfo.PlayersFileNameRA, lblGroupType.Text, newData);

                // The row index is read before the new list is bound. The selection then moves to
                // the next row unless the confirmed row was the last one.
                var rowIndex = dgvGroupList.SelectRow.RowIndex;
                dgvGroupList.DataSource = newData;
                if (rowIndex < dgvGroupList.Rows.Count - 1)
                    dgvGroupList.SelectRowByIndex(rowIndex + 1);

                LogHelper.LogInfo("队员：" + lblPlayerName.Text + " 成绩已保存！");

                GtrMessageBox.ShowDialogResult(this, "成绩已保存！", "提示", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
            }
        }

        //确认得分
        private void BtnConfirmScore_Click(object sender, EventArgs e)
        {
            try
            {
                if (_AlreadyBegin)
                    return;

                CheckBeforeConfirm();

                // Same flow as the strike-mode confirm, but without attack score and total time:
                // attempts and players are ranked by score, then by shorter detect time.
                var violationScore = 0;
                foreach (GtrScoreBoard scoreBoard in pnlVScoresBoard.Controls)
                    violationScore += int.Parse(scoreBoard.ScoreText);

                // Never below zero; for example, detect 200, landing 100 and violations -400 give
                // 0.
                var totalScore = Math.Max(0, _CurrentPlayer.DetectScore + _CurrentPlayer.LandScore + violationScore);

                if (GtrMessageBox.ShowDialogResult(this,
                        $"总分:{totalScore}\r\n侦察时间:{gtrDetectTime.ScoreText}\r\n是否确认？", "成绩确认",
                        MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;

                _CurrentPlayer.TotalScore = totalScore;


                var data = dgvGroupList.DataSource as List<DetectPlayerInfo>;

                var currentData = data.Find(player => player.No == _CurrentPlayer.No &&
                                                      player.Name == _CurrentPlayer.Name &&
                                                      player.MatchNumber ==  (_CurrentPlayer as DetectPlayerInfo).MatchNumber);


                CommonUtil.DeepCopyByReflect((DetectPlayerInfo) _CurrentPlayer, ref currentData);

                var tempCurrent = data.Where(player => player.No == _CurrentPlayer.No
                                                       && player.Name == _CurrentPlayer.Name).ToList();

                tempCurrent.ForEach(record => record.IsBest = "False");

                tempCurrent.Sort(new DetectPlayerSortCompare());

                tempCurrent.First().IsBest = "True";

                var newData = data
                    .GroupBy(player => player.No)
                    .SelectMany(group => group
                        .OrderByDescending(player => player.TotalScore)
                        .ThenBy(player => player.DetectTime)
                        .ToList())
                    .ToList()
                    .GroupBy(record => record.No)
                    .OrderByDescending(group => group.First().TotalScore)
                    .ThenBy(group => group.First().DetectTime)
                    .SelectMany(group => group.ToList())
                    .ToList();

                // Overwrites the reconnaissance sheet for the current group with the re-sorted
                // rows.
                ExcelOperation.ImportToSingleSheetWithCover(ConstInfo.PlayersFileNameR, lblGroupType.Text, newData);

                var rowIndex = dgvGroupList.SelectRow.RowIndex;
                dgvGroupList.DataSource = newData;
                if (rowIndex < dgvGroupList.Rows.Count - 1)
                    dgvGroupList.SelectRowByIndex(rowIndex + 1);

                LogHelper.LogInfo("队员：" + lblPlayerName.Text + " 成绩已保存！");

                GtrMessageBox.ShowDialogResult(this, "成绩已保存！", "提示", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
            }
        }

        //编辑Player List 
        private void BtnEditPlayerList_BtnClick(object sender, EventArgs e)
        {
            try
            {
                // The player list may have changed in the dialog, so settings and the grid are
                // reloaded afterwards, starting at the first row.
                EditPlayerList.ShowDialog(this, true);

                ReadSettings();
                QueryFile(0);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        //下一组
        private void BtnNextGroup_BtnClick(object sender, EventArgs e)
        {
            try
            {
                // Selection moves through the grid's own paging.
                dgvGroupList.Next();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        //上一组
        private void BtnPreGroup_BtnClick(object sender, EventArgs e)
        {
            try
            {
                dgvGroupList.Previous();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }
        
        //降落 得分 加减分
        private void GtrLandScore_ScoreClick(object sender, MouseEventArgs e)
        {
            // The landing score steps by 100 between 0 and 100. The bounds are checked against the
            // board's text, which is bound to LandScore, so left at 100 and right at 0 do nothing.
            var scoreBoard = sender as GtrScoreBoard;
            if (e.Button == MouseButtons.Left && int.Parse(scoreBoard.ScoreText) < 100)
                _CurrentPlayer.LandScore += 100;
            else if (e.Button == MouseButtons.Right && int.Parse(scoreBoard.ScoreText) > 0)
                _CurrentPlayer.LandScore -= 100;
        }
        
        //降落 得分 加减分
        private void GtrLandScoreA_ScoreClick(object sender, MouseEventArgs e)
        {
            var scoreBoard = sender as GtrScoreBoard;
            // Same rule with a 300 ceiling. For example, left at 200 gives 300, and a further left
            // click is ignored.
            if (e.Button == MouseButtons.Left && int.Parse(scoreBoard.ScoreText) < 300)
                _CurrentPlayer.LandScore += 100;
            else if (e.Button == MouseButtons.Right && int.Parse(scoreBoard.ScoreText) > 0)
                _CurrentPlayer.LandScore -= 100;
        }

        private void GtrTotalTimeA_ScoreClick(object sender, MouseEventArgs e)
        {
            try
            {
                // The total time can be overridden only after the run is finished.
                if (!_CurrentPlayer.Status.Equals("已完成"))
                    return;

                var scoreBoard = sender as GtrScoreBoard;

                // The board shows times with '"' in place of the decimal point, so it is turned
                // back into a number first. For example, 87"35 becomes 87.35; being below a
                // 120-second match time, it may then be set to the full match time.
                if (e.Button == MouseButtons.Left && float.Parse(scoreBoard.ScoreText.Replace("\"", ".")) < _matchTime &&
                    DialogResult.Yes ==
                    GtrMessageBox.ShowDialogResult(this, "是否将总时间判定为比赛时长？", "询问", MessageBoxButtons.YesNo))
                    _CurrentPlayer.TotalTime = _matchTime;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        ///     设置目标为默认状态
        /// </summary>
        private void SetTargets()
        {
            // Every target goes back to normal, unticked and not attackable first, so nothing
            // carries over from the previous player.
            for (var i = 1; i <= 16; i++)
            {
                var ctrlTarget = Controls.Find($"target{i}", false).FirstOrDefault() as GtrDetectionTarget;
                ctrlTarget.Status = EnumTargetStatus.Nomal;
                ctrlTarget.AttackValid = false;
                ctrlTarget.Checked = false;

                // Only finished players have results to show. Found targets are exposed (and in
                // strike mode become attackable, ticked if attacked); drawn but not found targets
                // are marked unexposed. Membership is a substring test on the '-' joined strings.
                if (_CurrentPlayer.Status.Equals("已完成"))
                {
                    if (_CurrentPlayer.FoundTargets.Contains(ctrlTarget.Tag.ToString()))
                    {
                        ctrlTarget.Status = EnumTargetStatus.Exposed;
                        if (_CurrentPlayer.GetType() == typeof(DetectAndAPlayerInfo))
                        {
                            ctrlTarget.AttackValid = true;

                            if ((_CurrentPlayer as DetectAndAPlayerInfo).AttackTargets.Contains(ctrlTarget.Tag
                                .ToString()))
                                ctrlTarget.Checked = true;
                        }
                    }
                    else if (_CurrentPlayer.RandomTargets.Contains(ctrlTarget.Tag.ToString()))
                        ctrlTarget.Status = EnumTargetStatus.Unexposed;
                }
            }
        }

        /// <summary>
        ///     重置倒计时时间
        /// </summary>
        private void ResetTickTime(int time)
        {
            // The maximum is set as well, so the dial shows a full ring for the new length. The
            // colour goes back to the starting green.
            epTickTime.MaxValue = time;
            epTickTime.Value = time;
            epTickTime.BackEllipseColor = Color.Lime;
        }

        private void UpdateRandomBtn(bool enable, string text)
        {
            // Called from the send task's thread. Invoke waits, so the caption is updated before
            // the task goes on.
            if (InvokeRequired)
            {
                Invoke(new Action<bool, string>(UpdateRandomBtn), enable, text);
            }
            else
            {
                btnRandom.BtnEnable = enable;
                btnRandom.BtnText = text;
            }
        }

        /// <summary>
        ///     随机结果发送
        /// </summary>
        private void SendRandomTask(string[] randomNums)
        {
            // Runs off the UI thread so the retries do not freeze the form.
            Task.Factory.StartNew(() =>
            {
                // Up to 10 attempts, 200 ms apart, which is about two seconds before giving up.
                var retryCount = 10;
                while (retryCount > 0)
                {
                    retryCount--;
                    // _IsSent is written here and read by MatchBegin, which refuses to start until
                    // a send has succeeded.
                    _IsSent = _controller.SendRandom(randomNums);
                    if (_IsSent) break;
                    Thread.Sleep(200);
                }

                // On success the button stays disabled. On failure it is re-enabled with the
                // caption BtnRandom_BtnClick treats as "resend the same draw".
                if (_IsSent)
                    UpdateRandomBtn(false, "已发送");
                else
                    UpdateRandomBtn(true, "发送");
            });
        }

        /// <summary>
        ///     动态显示违规信息
        /// </summary>
        private void AddViolationItems(Panel panel, List<ViolationSetting> violations)
        {
            // A missing or empty violation sheet leaves the panel empty.
            if (violations == null || violations.Count <= 0)
                return;

            var margin = (int)(30 / _AutoSize.WidthScale);
            for (var i = 0; i < violations.Count; i++)
            {
                var scoreBoard = new GtrScoreBoard();
                // Widths are computed from the strike-mode panel, which has the same size as the
                // reconnaissance panel. With width 1207, three items and margin 30, the
                // gap-adjusted share is (1207-120)/3 = 362; the land board's width of 162 is
                // smaller, so 162 is used.
                var width = Math.Min(gtrLandScoreA.Width,
                    (pnlVScoresBoardA.Width - margin * (violations.Count + 1)) / violations.Count);
                scoreBoard.Size = new Size((int)(width / _AutoSize.WidthScale), pnlVScoresBoardA.Height);
                scoreBoard.BoardColor = Color.Yellow;
                scoreBoard.ScoreName = violations[i].ViolationName;
                scoreBoard.ScoreNameFont = new Font(scoreBoard.ScoreNameFont.FontFamily,
                    (float) Math.Round(13 / _AutoSize.FontScale));
                scoreBoard.ScoreFont = new Font(scoreBoard.ScoreFont.FontFamily,
                    (float) Math.Round(scoreBoard.ScoreFont.Size / _AutoSize.FontScale * 0.8));
                // The row of boards is centred. At scale 1, three boards of 162 with margin 30
                // occupy 546, so the first starts at (1207-546)/2 = 330 and the next ones at 522
                // and 714.
                scoreBoard.Location = new Point((pnlVScoresBoard.Width - (violations.Count *
                                                                          scoreBoard.Width + margin *
                                                                          (violations.Count - 1))) / 2 +
                                                i *
                                                (scoreBoard.Width + margin), 0);
                scoreBoard.ScoreClick += ScoreBoard_ScoreClick;
                scoreBoard.ScoreMouseEnter += ScoreBoard_ScoreMouseEnter;
                scoreBoard.ScoreMouseLeave += ScoreBoard_ScoreMouseLeave;
                // The setting is kept on the board; the click and hover handlers read its points
                // and description from here.
                scoreBoard.Tag = violations[i];

                // Every violation board is bound to the same ViolationScore string.
                // ViolationBinding_Format picks out the part for this board, so one property
                // change refreshes them all.
                var scoreBinding = new Binding("ScoreText", _CurrentPlayer, "ViolationScore", true,
                    DataSourceUpdateMode.OnPropertyChanged);
                scoreBinding.Format += ViolationBinding_Format;
                scoreBoard.DataBindings.Add(scoreBinding);

                panel.Controls.Add(scoreBoard);

                toolTip1.SetToolTip(scoreBoard, violations[i].ViolationDescription);
            }
        }

        private void ClearViolationItems(Panel panel)
        {
            // Each pass clears and disposes the first child. Disposing removes it from the panel,
            // so the count drops and the loop ends.
            while (panel.Controls.Count > 0)
            {
                panel.Controls[0].DataBindings.Clear();
                panel.Controls[0].Dispose();
            }
        }

        private void ReadSettings()
        {
            try
            {
                var matchCaption = CfgOperation.ReadSetting("Settings", "MatchCaption");
                // With no caption configured, the default title is written back so the config
                // holds a value from then on.
                if (string.IsNullOrEmpty(matchCaption))
                {
                    lblTitle.Text = "cyratia";
                    CfgOperation.WriteSetting("Settings", "MatchCaption", lblTitle.Text);
                }
                else
                {
                    lblTitle.Text = matchCaption;
                }

                var targetCount = CfgOperation.ReadSetting("Settings", "TargetCount");
                // A value that is not a number makes int.Parse throw, and the catch at the end
                // skips the rest of the settings.
                if (!string.IsNullOrEmpty(targetCount)) _targetCount = int.Parse(targetCount);


                var matchTime = CfgOperation.ReadSetting("Settings", "MatchTime");
                if (!string.IsNullOrEmpty(matchTime)) _matchTime = int.Parse(matchTime);


                var testTime = CfgOperation.ReadSetting("Settings", "TestTime");
                if (!string.IsNullOrEmpty(testTime)) _testTime = int.Parse(testTime);

                var currentGroupType = CfgOperation.ReadSetting("Settings", "CurrentGroupType");
                // "XX" and "CZ" map to their group names and any other code to the senior group.
                // With no code at all, the current label stays, and that label names the sheet
                // used.
                if (!string.IsNullOrEmpty(currentGroupType))
                    switch (currentGroupType)
                    {
                        case "XX":
                            lblGroupType.Text = "小学组";
                            break;
                        case "CZ":
                            lblGroupType.Text = "初中组";
                            break;
                        default:
                            lblGroupType.Text = "高中组";
                            break;
                    }
                _detectTime = _matchTime;
                epTickTime.MaxValue = _matchTime;
                epTickTime.Value = _matchTime;

                // The caption shows the configured count, for example "抽取目标(3)".
                btnRandom.BtnText = $"抽取目标({_targetCount})";

                // Old bindings point to the previous player object. They are all removed before a
                // new object is created and bound below.
                lblPlayerName.DataBindings.Clear();
                gtrDetectScoreA.DataBindings.Clear();
                gtrTotalScoreA.DataBindings.Clear();
                gtrDetectTimeA.DataBindings.Clear();
                gtrTotalTimeA.DataBindings.Clear();
                gtrLandScoreA.DataBindings.Clear();
                gtrAttackScore.DataBindings.Clear();
                ClearViolationItems(pnlVScoresBoardA);

                gtrDetectScore.DataBindings.Clear();
                gtrTotalScore.DataBindings.Clear();
                gtrDetectTime.DataBindings.Clear();
                gtrTotalTime.DataBindings.Clear();
                gtrLandScore.DataBindings.Clear();
                ClearViolationItems(pnlVScoresBoard);

                _MatchMode = CfgOperation.ReadSetting("Settings", "MatchMode");
                if (string.IsNullOrEmpty(_MatchMode))
                    _MatchMode = "R";

                if (_MatchMode.Equals("RandA"))
                {
                    // Target positions differ by mode. Each control is moved to the design point
                    // stored for its Tag, scaled to the screen. A Tag missing from the table makes
                    // First throw.
                    for (var i = 1; i <= 16; i++)
                    {
                        var target = Controls.Find($"target{i}", false).FirstOrDefault() as GtrDetectionTarget;
                        var location = ConstInfo.TargetPosRandA
                            .Where(kvp => kvp.Key.Equals(target.Tag.ToString()))
                            .First()
                            .Value;
                        target.Location = _AutoSize.MathLocation(location, false);
                    }

                    _targets = ExcelOperation.GetEntities<TargetsSetting>(ConstInfo.TargetsFileName, ConstInfo.DetectAndATargetsSheet);
                    // With no target sheet, a default set is built from EnumTargets: ids from 9 up
                    // go in region "R", the rest in "L", each worth 100 attack and 50 detection
                    // points. It is saved so the file holds the set next time.
                    if (_targets == null || _targets.Count <= 0)
                    {
                        _targets = new List<TargetsSetting>();
                        var names = Enum.GetNames(typeof(EnumTargets));
                        var ids = Enum.GetValues(typeof(EnumTargets));
                        for (var j = 0; j < names.Length; j++)
                        {
                            var region = "L";
                            if (Convert.ToInt32(ids.GetValue(j)) >= 9)
                                region = "R";
                            _targets.Add(new TargetsSetting
                            {
                                TargetName = names[j],
                                ID = Convert.ToInt32(ids.GetValue(j)).ToString(),
                                AttackScore = 100,
                                DetectScore = 50,
                                IsRandomSource = 1,
                                RegionName = region
                            });
                        }


                        ExcelOperation.AppendFileRange(ConstInfo.TargetsFileName, ConstInfo.DetectAndATargetsSheet, _targets);
                    }

                    lblGameMode.Text = "察打一体";
                    lblFindKeyword.Text = "队伍名";
                    lblNameTag.Text = "当前任务队伍：";
                    // The fresh object must exist before the bindings below, since they attach to
                    // this exact instance.
                    _CurrentPlayer = new DetectAndAPlayerInfo();
                    pnlScoresBoardA.Visible = true;
                    pnlScoresBoard.Visible = false;
                    _FileName = ConstInfo.PlayersFileNameRA;
                    AddViolationItems(pnlVScoresBoardA,
                        ExcelOperation.GetEntities<ViolationSetting>(ConstInfo.ViolationFileName,
                            ConstInfo.ViolationFileSheetNameRandA));

                    // The label shows the team and the member name together through
                    // BindingTeamName_Format.
                    var teamNameBinding = new Binding("Text", _CurrentPlayer, "Team", true,
                        DataSourceUpdateMode.OnPropertyChanged);
                    teamNameBinding.Format += BindingTeamName_Format;
                    lblPlayerName.DataBindings.Add(teamNameBinding);
                    gtrDetectScoreA.DataBindings.Add("ScoreText", _CurrentPlayer, "DetectScore");
                    gtrTotalScoreA.DataBindings.Add("ScoreText", _CurrentPlayer, "TotalScore");
                    var detectTimeBinding = new Binding("ScoreText", _CurrentPlayer, "DetectTime");
                    detectTimeBinding.Format += BindingDetectTime_Format;
                    gtrDetectTimeA.DataBindings.Add(detectTimeBinding);
                    var totalTimeBinding = new Binding("ScoreText", _CurrentPlayer, "TotalTime");
                    totalTimeBinding.Format += BindingTotalTime_Format;
                    gtrTotalTimeA.DataBindings.Add(totalTimeBinding);
                    // Formatting is off and updates fire on property change, so every landing
                    // click shows at once.
                    gtrLandScoreA.DataBindings.Add("ScoreText", _CurrentPlayer, "LandScore", false,
                        DataSourceUpdateMode.OnPropertyChanged);
                    gtrAttackScore.DataBindings.Add("ScoreText", _CurrentPlayer, "AttackScore");

                    // The column widths are percentages adding up to 100.
                    dgvGroupList.Columns = new List<DataGridViewColumnEntity>
                    {
                        new DataGridViewColumnEntity
                        {
                            DataField = "Team",
                            HeadText = "队伍名",
                            Width = 40,
                            WidthType = SizeType.Percent
                        },
                        new DataGridViewColumnEntity
                        {
                            DataField = "Name",
                            HeadText = "姓名",
                            Width = 30,
                            WidthType = SizeType.Percent
                        },
                        new DataGridViewColumnEntity
                        {
                            DataField = "MatchNumber",
                            HeadText = "任务次数",
                            Width = 15,
                            WidthType = SizeType.Percent
                        },
                        new DataGridViewColumnEntity
                        {
                            DataField = "Status",
                            HeadText = "任务状态",
                            Width = 15,
                            WidthType = SizeType.Percent
                        }
                    };
                }
                else
                {
                    for (var i = 1; i <= 16; i++)
                    {
                        var target = Controls.Find($"target{i}", false).FirstOrDefault() as GtrDetectionTarget;
                        var location = ConstInfo.TargetPosR
                            .Where(kvp => kvp.Key.Equals(target.Tag.ToString()))
                            .First()
                            .Value;
                        target.Location = _AutoSize.MathLocation(location, false);
                    }

                    _targets = ExcelOperation.GetEntities<TargetsSetting>(ConstInfo.TargetsFileName, ConstInfo.DetectTargetsSheet);
                    if (_targets == null || _targets.Count <= 0)
                    {
                        _targets = new List<TargetsSetting>();
                        var names = Enum.GetNames(typeof(EnumTargets));
                        var ids = Enum.GetValues(typeof(EnumTargets));
                        for (var j = 0; j < names.Length; j++)
                        {
                            var region = "L";
                            // Same default set as strike mode, except that detection is worth 100
                            // points per target.
                            if (Convert.ToInt32(ids.GetValue(j)) >= 9)
                                region = "R";
                            _targets.Add(new TargetsSetting
                            {
                                TargetName = names[j],
                                ID = Convert.ToInt32(ids.GetValue(j)).ToString(),
                                AttackScore = 100,
                                DetectScore = 100,
                                IsRandomSource = 1,
                                RegionName = region
                            });
                        }


                        ExcelOperation.AppendFileRange(ConstInfo.TargetsFileName, ConstInfo.DetectTargetsSheet, _targets);
                    }

                    lblGameMode.Text = "侦察";
                    lblFindKeyword.Text = "编号";
                    lblNameTag.Text = "当前任务队员：";
                    // Reconnaissance mode binds a DetectPlayerInfo, and the label shows only the
                    // name.
                    _CurrentPlayer = new DetectPlayerInfo();
                    pnlScoresBoardA.Visible = false;
                    pnlScoresBoard.Visible = true;
                    _FileName = ConstInfo.PlayersFileNameR;
                    AddViolationItems(pnlVScoresBoard,
                        ExcelOperation.GetEntities<ViolationSetting>(ConstInfo.ViolationFileName,
                            ConstInfo.ViolationFileSheetNameR));

                    lblPlayerName.DataBindings.Add("Text", _CurrentPlayer, "Name");
                    gtrDetectScore.DataBindings.Add("ScoreText", _CurrentPlayer, "DetectScore");
                    gtrTotalScore.DataBindings.Add("ScoreText", _CurrentPlayer, "TotalScore");
                    var detectTimeBinding = new Binding("ScoreText", _CurrentPlayer, "DetectTime");
                    detectTimeBinding.Format += BindingDetectTime_Format;
                    gtrDetectTime.DataBindings.Add(detectTimeBinding);
                    var totalTimeBinding = new Binding("ScoreText", _CurrentPlayer, "TotalTime");
                    totalTimeBinding.Format += BindingTotalTime_Format;
                    gtrTotalTime.DataBindings.Add(totalTimeBinding);
                    gtrLandScore.DataBindings.Add("ScoreText", _CurrentPlayer, "LandScore", false,
                        DataSourceUpdateMode.OnPropertyChanged);

                    dgvGroupList.Columns = new List<DataGridViewColumnEntity>
                    {
                        new DataGridViewColumnEntity
                        {
                            DataField = "No",
                            HeadText = "编号",
                            Width = 30,
                            WidthType = SizeType.Percent
                        },
                        new DataGridViewColumnEntity
                        {
                            DataField = "Name",
                            HeadText = "姓名",
                            Width = 38,
                            WidthType = SizeType.Percent
                        },
                        new DataGridViewColumnEntity
                        {
                            DataField = "MatchNumber",
                            HeadText = "任务次数",
                            Width = 15,
                            WidthType = SizeType.Percent
                        },
                        new DataGridViewColumnEntity
                        {
                            DataField = "Status",
                            HeadText = "任务状态",
                            Width = 15,
                            WidthType = SizeType.Percent
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"ReadSettings {ex}");
            }
        }

        private void BindingTotalTime_Format(object sender, ConvertEventArgs e)
        {
            // Reads the player, not e.Value, and swaps the decimal point for '"'; 87.35 is shown
            // as 87"35.
            e.Value = _CurrentPlayer.TotalTime.ToString().Replace(".", "\"");
        }

        private void BindingDetectTime_Format(object sender, ConvertEventArgs e)
        {
            e.Value = _CurrentPlayer.DetectTime.ToString().Replace(".", "\"");
        }

        private void BindingTeamName_Format(object sender, ConvertEventArgs e)
        {
            // Shows the team and the name separated by two spaces.
            var player = (sender as Binding).DataSource as DetectAndAPlayerInfo;
            e.Value = player.Team + "  " + player.Name;
        }

        private void ViolationBinding_Format(object sender, ConvertEventArgs e)
        {
            var binding = sender as Binding;
            var player = binding.DataSource as PlayerInfo;
            var scoreBoard = binding.Control as GtrScoreBoard;

            // ViolationScore holds records of the form "name,score;". For "A,-50;B,-20;", the
            // board named B gets the record "B,-20" and shows -20. Boards with no record show 0.
            var violation = player.ViolationScore.Split(';')
                .Where(offenseRecord => offenseRecord.Contains(scoreBoard.ScoreName)).FirstOrDefault();

            if (!string.IsNullOrEmpty(violation))
            {
                var item = violation.Split(',');
                e.Value = item[1];
            }
            else
            {
                e.Value = "0";
            }
        }

        //鼠标离开
        private void ScoreBoard_ScoreMouseLeave(object sender, EventArgs e)
        {
            var scoreBoard = sender as GtrScoreBoard;
            // Hides the balloon at once instead of waiting for its 5-second timeout.
            toolTip1.Hide(scoreBoard);
        }

        //鼠标悬浮
        private void ScoreBoard_ScoreMouseEnter(object sender, EventArgs e)
        {
            var scoreBoard = sender as GtrScoreBoard;
            var violation = scoreBoard.Tag as ViolationSetting;
            toolTip1.Show(violation.ViolationDescription, scoreBoard, 5000);
        }

        private void ScoreBoard_ScoreClick(object sender, MouseEventArgs e)
        {
            // Locks the same object as FindTargetEvent, so a click and a found target do not
            // change the player at the same time.
            lock (_CurrentPlayer)
            {
                var scoreBoard = sender as GtrScoreBoard;
                var violation = scoreBoard.Tag as ViolationSetting;

                var violationData = _CurrentPlayer.ViolationScore.Split(';')
                    .Where(offenseRecord => offenseRecord.Contains(scoreBoard.ScoreName)).FirstOrDefault();

                // A left click deducts the violation's points. A right click gives them back only
                // while the board is below zero. With 50 points: 0 becomes -50, and a right click
                // at -50 gives 0.
                var score = int.Parse(scoreBoard.ScoreText);
                if (e.Button == MouseButtons.Left)
                    score -= violation.ViolationScore;
                else if (e.Button == MouseButtons.Right && int.Parse(scoreBoard.ScoreText) < 0)
                    score += violation.ViolationScore;

                // An existing record is found by its current text, "name,oldScore;", and replaced;
                // otherwise a new record is appended. The binding then refreshes every violation
                // board.
                if (!string.IsNullOrEmpty(violationData))
                    _CurrentPlayer.ViolationScore = _CurrentPlayer.ViolationScore.Replace(
                        scoreBoard.ScoreName + "," + scoreBoard.ScoreText + ";",
                        $"{scoreBoard.ScoreName},{score};");
                else
                    _CurrentPlayer.ViolationScore += $"{violation.ViolationName},{score};";
            }
        }

        private void BindingFoundTargets_Format(object sender, ConvertEventArgs e)
        {
            if (e.Value != null && e.Value.ToString() != string.Empty)
            {
                var items = e.Value.ToString().Split('-');

                if (items.Length == 0)
                {
                    e.Value = "1";
                    return;
                }

                e.Value = items.Length.ToString();
            }
            else
            {
                e.Value = "0";
            }
        }

        /// <summary>
        ///     播放背景音乐
        /// </summary>
        public void PlayMusic(string url)
        {
            try
            {
                // The first player plays the found-target and end sounds. PlayMusic2 uses the
                // second player for the start, urgent and countdown sounds, so the two groups can
                // overlap.
                axwmp1.Ctlcontrols.pause();
                axwmp1.URL = url;
                axwmp1.Ctlcontrols.play();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        public void PlayMusic2(string url)
        {
            try
            {
                axwmp2.Ctlcontrols.pause();
                axwmp2.URL = url;
                axwmp2.Ctlcontrols.play();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        ///     重新加载文件
        /// </summary>
        private void QueryFile(int selectIndex)
        {
            try
            {
                // Targets are reset before the list loads, so none stay marked from the previous
                // selection.
                SetTargets();
                // The workbook is created if needed, and an existing group sheet must have exactly
                // this mode's headers. Otherwise the error below tells the operator to delete the
                // file.
                ExcelOperation.CreateFile(_FileName);
                if (lblGameMode.Text.Equals("侦察", StringComparison.CurrentCulture))
                {
                    if (ExcelOperation.TableExits(_FileName, lblGroupType.Text))
                    {
                        #region 检查格式

                        var headerNames = ExcelOperation.GetFileHeaderNames(_FileName, 0);
                        if (!headerNames.SequenceEqual(ConstInfo.DetectTableHeaders))
                            throw new Exception($"{_FileName}当前队员信息格式错误，请删除文件后重新添加!");

                        #endregion
                    }
                    else
                        ExcelOperation.CreateTabel(_FileName, lblGroupType.Text, ConstInfo.DetectTableHeaders);

                    // The bound list type must match _CurrentPlayer's type. The confirm, search
                    // and end steps cast DataSource back to it.
                    dgvGroupList.DataSource =
                        ExcelOperation.GetEntities<DetectPlayerInfo>(_FileName, lblGroupType.Text);
                }
                else
                {
                    if (ExcelOperation.TableExits(_FileName, lblGroupType.Text))
                    {
                        #region 检查格式

                        var headerNames = ExcelOperation.GetFileHeaderNames(_FileName, 0);
                        if (!headerNames.SequenceEqual(ConstInfo.DetectAndATableHeaders))
                            throw new Exception($"{_FileName}当前队员信息格式错误，请删除文件后重新添加!");

                        #endregion
                    }
                    else
                        ExcelOperation.CreateTabel(_FileName, lblGroupType.Text, ConstInfo.DetectAndATableHeaders);

                    dgvGroupList.DataSource =
                        ExcelOperation.GetEntities<DetectAndAPlayerInfo>(_FileName, lblGroupType.Text);
                }

                // Selects the requested row, row 0 for every caller here.
                dgvGroupList.SelectRowByIndex(selectIndex);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"QueryFile {ex}");
                GtrMessageBox.ShowDialogResult(this, ex.Message, "提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        ///     设置连接结果
        /// </summary>
        private void SetConnectState(bool isconnect)
        {
            // Connection events come from the controller's thread.
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetConnectState), isconnect);
            }
            else
            {
                picBCtrState.BackgroundImage = isconnect ? Resources.CtrConnect : Resources.CtrDisconnect;
            }
        }

        /// <summary>
        ///     接受信息
        /// </summary>
        public void ReceiveEvent()
        {
        }

        /// <summary>
        ///     找到一个目标
        /// </summary>
        private void FindTargetEvent(string targetID)
        {
            // Runs under the player lock, then re-posts itself to the UI thread. The posted call
            // takes the lock again on the UI thread.
            lock (_CurrentPlayer)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<string>(FindTargetEvent), targetID);
                    return;
                }

                try
                {
                    // The reported id names the control target{id} and is matched as a string
                    // against the target settings' ID.
                    var id = int.Parse(targetID);
                    var target = Controls.Find($"target{id}", false).FirstOrDefault() as GtrDetectionTarget;
                    var targetName = _targets.Where(tar => tar.ID == targetID).First();
                    // Duplicate reports and targets outside this run's draw are ignored, so each
                    // drawn target scores once.
                    if (_CurrentPlayer.FoundTargets.Contains(targetName.TargetName)) return;
                    if (!_CurrentPlayer.RandomTargets.Contains(targetName.TargetName)) return;

                    // The target lights and the sound plays even in test mode or between runs;
                    // only the recording below needs a scored run.
                    target.Status = EnumTargetStatus.Exposed;
                    PlayMusic(AppDomain.CurrentDomain.BaseDirectory + "Music\\FoundTarget.mp3");

                    if (_AlreadyBegin && !_TestMode)
                    {
                        // Found names are joined with '-'; the same format the draw and SetTargets
                        // use.
                        if (string.IsNullOrEmpty(_CurrentPlayer.FoundTargets))
                            _CurrentPlayer.FoundTargets = targetName.TargetName;
                        else
                            _CurrentPlayer.FoundTargets += "-" + targetName.TargetName;
                        _CurrentPlayer.DetectScore += targetName.DetectScore;

                        // Holds the time of the latest find, rounded to two decimals and capped at
                        // the match time; 63.456 s is stored as 63.46.
                        _CurrentPlayer.DetectTime =
                            Convert.ToDecimal(Math.Round(Math.Min(_detectWatch.Elapsed.TotalSeconds, _matchTime), 2));

                        // Each find is saved at once, so progress is kept if the run is
                        // interrupted.
                        if (_MatchMode == "RandA")
                            ExcelOperation.Update(_FileName, lblGroupType.Text,
                                (DetectAndAPlayerInfo) _CurrentPlayer);
                        else
                            ExcelOperation.Update(_FileName, lblGroupType.Text, (DetectPlayerInfo) _CurrentPlayer);
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"FindTargetEvent {e}");
                }
            }
        }

        #endregion



        #region 开/停止任务

        private void MatchBegin(int time)
        {
            // The checks run in order: connection, selection, a draw, then a confirmed send. The
            // first one that fails stops the start.
            if (!_controller.IsConnected)
                throw new Exception("请先确认遥控器以及飞机的连接状态");

            CheckSelected();

            if (IDList.Count <= 0)
                throw new Exception("请先抽取目标");

            if (!_IsSent)
                throw new Exception("请等待随机目标发送成功");

            // Clears any result from an earlier run of the same attempt, so a rerun starts from
            // zero.
            ResetCurrentPlayer(_CurrentPlayer.GetType());
            SetTargets();
            ResetTickTime(time);

            // The flags are set and the stopwatch restarted before the tasks start, because both
            // tasks read them at once.
            _AlreadyBegin = true;
            _CancellTimeTick = false;
            _detectWatch.Reset();
            _detectWatch.Start();

            // UpdateTime turns elapsed time into remaining seconds and plays sounds. TimeTick
            // repaints the dial and calls Ending when time is up or a stop is requested.
            Task.Factory.StartNew(UpdateTime, TaskCreationOptions.LongRunning);
            Task.Factory.StartNew(TimeTick, TaskCreationOptions.LongRunning);

            ChangeControlEnable(false);
        }

        private void TimeTick()
        {
            // Polls every 10 ms, so a stop request is acted on almost at once. Ending runs once,
            // after the loop.
            while (!_CancellTimeTick && epTickTime.Value > 0)
            {
                Thread.Sleep(10);
                UpdateTimeControl();
            }

            Ending();
        }

        private void UpdateTime()
        {
            // The starting value is the length set by ResetTickTime, either the match time or the
            // test time.
            var startTime = epTickTime.Value;

            // One second is taken off at once. With 120 s and nothing elapsed this gives 119, and
            // 0 is reached after 119 s.
            _timeValue = startTime - (int) _detectWatch.Elapsed.TotalSeconds - 1;

            Thread.Sleep(1000);
            while (!_CancellTimeTick && _timeValue > 0)
            {
                _timeValue = startTime - (int) _detectWatch.Elapsed.TotalSeconds - 1;

                // 0 plays the end sound; 1 to 5 play the countdown tick each second; 15 plays the
                // warning sound.
                if (_timeValue == 0)
                    PlayMusic(AppDomain.CurrentDomain.BaseDirectory + "Music\\End.mp3");
                else if (_timeValue <= 5)
                    PlayMusic2(AppDomain.CurrentDomain.BaseDirectory + "Music\\CountDown.mp3");
                else if (_timeValue == 15)
                    PlayMusic2(AppDomain.CurrentDomain.BaseDirectory + "Music\\Urgent.mp3");

                Thread.Sleep(1000);
            }
        }

        private void UpdateTimeControl()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(UpdateTimeControl));
            }
            else
            {
                // The remaining time changes only once a second, so the 5 and 15 thresholds each
                // hold for many 10 ms ticks. The colour then stays until the next threshold:
                // yellow from 15, red from 5, grey at 0.
                if (_timeValue <= 0)
                    epTickTime.BackEllipseColor = Color.FromArgb(170, 170, 170);
                else if (_timeValue == 5)
                    epTickTime.BackEllipseColor = Color.Red;
                else if (_timeValue == 15)
                    epTickTime.BackEllipseColor = Color.Yellow;

                epTickTime.Value = _timeValue;
            }
        }

        private void ResetCurrentPlayer(Type playerType)
        {
            // Only results are cleared; status, identity and the drawn targets are kept.
            _CurrentPlayer.DetectScore = 0;
            _CurrentPlayer.DetectTime = 0;
            _CurrentPlayer.FoundTargets = "";
            _CurrentPlayer.LandScore = 0;
            _CurrentPlayer.TotalScore = 0;
            _CurrentPlayer.TotalTime = 0;
            _CurrentPlayer.ViolationScore = "";
            if (playerType == typeof(DetectAndAPlayerInfo))
            {
                (_CurrentPlayer as DetectAndAPlayerInfo).AttackTargets = "";
                (_CurrentPlayer as DetectAndAPlayerInfo).AttackScore = 0;
            }
        }

        private void Ending()
        {
            try
            {
                // Called from TimeTick's thread, and it needs the UI thread to touch controls and
                // the grid.
                if (InvokeRequired)
                {
                    Invoke(new Action(Ending));
                }
                else
                {
                    _detectWatch.Stop();

                    // The draw is always cleared, so a later run needs a new draw and a new send.
                    ResetRandomAndBegin();

                    if (!_TestMode)
                    {
                        Type type;
                        if (_MatchMode == "RandA") type = typeof(DetectAndAPlayerInfo);
                        else type = typeof(DetectPlayerInfo);

                        // After a reset, the results are cleared and status is left as it was.
                        // That cleared record is what gets saved below.
                        if (_resetMatch)
                        {
                            ResetCurrentPlayer(type);
                        }
                        else
                        {
                            var violationScore = 0;
                            foreach (GtrScoreBoard scoreBoard in pnlVScoresBoard.Controls)
                                violationScore += int.Parse(scoreBoard.ScoreText);
                            var totalScore = Math.Max(0,
                                _CurrentPlayer.DetectScore + _CurrentPlayer.LandScore + violationScore);
                            _CurrentPlayer.TotalScore = totalScore;
                            // When the clock ran out, the full match time is recorded. On an early
                            // stop, the elapsed time is recorded, capped and rounded; a stop at
                            // 87.354 s records 87.35.
                            if (!_CancellTimeTick)
                                _CurrentPlayer.TotalTime = _matchTime;
                            else
                                _CurrentPlayer.TotalTime =
                                    Convert.ToDecimal(
                                        Math.Round(Math.Min(_matchTime, _detectWatch.Elapsed.TotalSeconds), 2));
                            _CurrentPlayer.Status = "已完成";
                            // A player with no finds gets the full match time as detect time, so
                            // the shorter-is-better ranking puts them behind anyone who found
                            // something.
                            if (string.IsNullOrEmpty(_CurrentPlayer.FoundTargets))
                                _CurrentPlayer.DetectTime = _matchTime;
                        }

                        PlayerInfo curData = new PlayerInfo();

                        // The record is saved to the workbook first. Then the grid row for the
                        // same attempt is found and updated from _CurrentPlayer, so the list and
                        // the file match.
                        if (type == typeof(DetectAndAPlayerInfo))
                        {
                            //直接更新结果
                            ExcelOperation.Update(_FileName, lblGroupType.Text,
                                (DetectAndAPlayerInfo) _CurrentPlayer);

                            curData =
                                (dgvGroupList.DataSource as List<DetectAndAPlayerInfo>).Find(player =>
                                    player.No == _CurrentPlayer.No && player.Name == _CurrentPlayer.Name &&
                                    player.Team == _CurrentPlayer.Team &&
                                    player.MatchNumber == ((DetectAndAPlayerInfo) _CurrentPlayer).MatchNumber);
                        }
                        else if (type == typeof(DetectPlayerInfo))
                        {
                            ExcelOperation.Update(_FileName, lblGroupType.Text, (DetectPlayerInfo) _CurrentPlayer);

                            curData =
                                (dgvGroupList.DataSource as List<DetectPlayerInfo>).Find(player =>
                                    player.No == _CurrentPlayer.No && player.Name == _CurrentPlayer.Name &&
                                    player.MatchNumber == ((DetectPlayerInfo) _CurrentPlayer).MatchNumber);
                        }

                        CommonUtil.DeepCopyByReflect(_CurrentPlayer, ref curData);

                        // The grid is reloaded to show the new status, and SetTargets marks found
                        // and missed targets for the finished player.
                        dgvGroupList.ReloadSource();
                        SetTargets();
                    }

                    // Reset and test flags are cleared only after saving, since the branches above
                    // read them.
                    ResetTestAndR();

                    ChangeControlEnable(true);
                }


            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        private void ChangeControlEnable(bool enable)
        {
            // Settings and draw are not listed here; those handlers check _AlreadyBegin or the
            // draw state themselves.
            dgvGroupList.Enabled = enable;
            btnPreGroup.BtnEnable = enable;
            btnNextGroup.BtnEnable = enable;
            btnEditPlayerList.BtnEnable = enable;
            btnBegin.Enabled = enable;
            btnTest.Enabled = enable;
        }

        private void ResetRandomAndBegin()
        {
            // Called after every run and on every row change. It restores the caption with the
            // configured count and clears the draw, the send flag and the running flag.
            UpdateRandomBtn(true, $"抽取目标({_targetCount})");
            IDList.Clear();
            _IsSent = false;
            _AlreadyBegin = false;
            lblTestTargets.Text = "";
        }

        private void ResetTestAndR()
        {
            _resetMatch = false;
            _TestMode = false;
        }

        /// <summary>
        ///     按钮快捷键事件监听,重置r，结束键
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+R resets and Space ends a run. Both handlers check _AlreadyBegin. The key is
            // still passed on to the base handler.
            if (keyData == (Keys.R | Keys.Control))
                BtnReset_Click(null, null);
            else if (keyData == Keys.Space)
                BtnEnd_Click(null, null);
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region SerialPort

        protected override void OnClosed(EventArgs e)
        {
            // The controller is static, so the handler is removed and the port closed here;
            // otherwise they would outlive the form.
            if (_controller != null)
            {
                _controller.ConnectionChanged -= SetConnectState;
                _controller.Close();
            }

            base.OnClosed(e);
        }

        #endregion

        /// <summary>
        ///     关闭软件
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing is refused during a run, so a live run is never left unsaved.
            if (_AlreadyBegin)
            {
                GtrMessageBox.ShowDialogResult(this, "任务中,请不要关闭软件", "提示", MessageBoxButtons.OK);
                return;
            }

            if (DialogResult.Yes !=
                GtrMessageBox.ShowDialogResult(this, "是否关闭软件？", "询问", MessageBoxButtons.YesNo))
                return;

            Close();
        }

        #endregion

    }
}
