/*
 * Runs MainForm end to end on files under the program folder. Start writes the match mode, builds
 * the form, binds a Controller to its receive and find handlers and feeds it frames so it reports
 * connected. It then installs the controller in MainForm's static _controller and shows the form.
 * Tests seed a 小学组 sheet of the R or RandA players file, call private handlers as button presses,
 * feed target finds through Receive, and check both the controls and the saved sheet. Dialogs are
 * answered through Reach.Answering, and its returned texts are asserted on. Dispose clears the
 * static controller between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GtrCommonUtil.FileOperation;
using GtrControls.Controls;
using NPOIUtil;
using ReconnaissanceAttackReferee.Controls;
using ReconnaissanceAttackReferee.Models;
using ReconnaissanceAttackReferee.ViewModels;
using Xunit;

namespace ReconnaissanceAttackReferee.Tests
{
    /// <summary>
    /// The main window's jobs, driven through its own handlers with the controller fed the frames
    /// the remote controller sends.
    /// </summary>
    public class MainFormTests : ProgramFolderTest
    {
        private MainForm _form;
        private Controller _controller;

        /// <summary>
        /// Starts the main window as the program does, its controller bound to it and already
        /// linked by the version answer and a heartbeat, so the start's link check passes; the
        /// controller scans no serial port.
        /// </summary>
        private MainForm Start(string mode = "R")
        {
            // Written before the form is built, so the form opens in that mode.
            CfgOperation.WriteSetting("Settings", "MatchMode", mode);
            _form = new MainForm();
            // FindTargetEvent is bound by name through Delegate.CreateDelegate to this form
            // instance.
            _controller = new Controller(_form.ReceiveEvent,
                (Action<string>) Delegate.CreateDelegate(typeof(Action<string>), _form, "FindTargetEvent"));
            Receive(0x88, 0x09, "RC#QF-V1.0");
            Receive(0x54, 0x01, "MYISRC");
            _controller.SetAcceptState(false);
            // The controller goes into a static field, not the instance, so Dispose has to reset
            // it.
            Reach.Set(typeof(MainForm), "_controller", _controller);
            _form.Show();
            // Start returns only after the group list has a data source, so later steps see the
            // loaded list.
            Assert.True(Reach.Until(() => Control<GtrDataGridView>("dgvGroupList").DataSource != null));
            return _form;
        }

        public override void Dispose()
        {
            _form?.Dispose();
            // Clears the static field so a later test's form does not pick up this controller.
            Reach.Set(typeof(MainForm), "_controller", null);
            base.Dispose();
        }

        private void Receive(byte header, byte id, string text) => Reach.Feed(_controller, header, id, text);

        /// <summary>
        /// Target finds are fed as a single data byte holding the target ID.
        /// </summary>
        private void Receive(byte header, byte id, params byte[] data) => Reach.Feed(_controller, header, id, data);

        private T Control<T>(string name) => Reach.Get<T>(_form, name);
        /// <summary>
        /// The form's private _CurrentPlayer, the round the boards and targets show.
        /// </summary>
        private PlayerInfo Current => Reach.Get<PlayerInfo>(_form, "_CurrentPlayer");
        /// <summary>
        /// Targets carry their name in Tag, for example A1.
        /// </summary>
        private GtrDetectionTarget Target(string name) => Targets().First(target => (string) target.Tag == name);

        /// <summary>
        /// The sixteen controls target1 to target16, looked up among the form's direct children
        /// only.
        /// </summary>
        private IEnumerable<GtrDetectionTarget> Targets() =>
            Enumerable.Range(1, 16).Select(i => (GtrDetectionTarget) _form.Controls.Find($"target{i}", false)[0]);

        private static List<DetectPlayerInfo> SavedR() =>
            ExcelOperation.GetEntities<DetectPlayerInfo>(ConstInfo.PlayersFileNameR, "小学组");

        /// <summary>
        /// AppendFileRange creates the file and the 小学组 sheet when they are missing.
        /// </summary>
        private static void SaveGroup<T>(string fileName, params T[] players) =>
            ExcelOperation.AppendFileRange(fileName, "小学组", players.ToList());

        private static void Click(object handlerOwner, string handler) =>
            Reach.Call(handlerOwner, handler, null, EventArgs.Empty);

        /// <summary>
        /// Marks a round completed with dash-joined drawn and found target names. The detect score
        /// is also the total, and the detect and total times are fixed.
        /// </summary>
        private static T Finished<T>(T player, string drawn, string found, int detectScore) where T : PlayerInfo
        {
            player.Status = "已完成";
            player.RandomTargets = drawn;
            player.FoundTargets = found;
            player.DetectScore = detectScore;
            player.TotalScore = detectScore;
            player.DetectTime = 50;
            player.TotalTime = 60.5m;
            return player;
        }

        private static void Press(System.Windows.Forms.Control control, MouseButtons button) =>
            Reach.Call(control, "OnMouseDown", new MouseEventArgs(button, 1, 5, 5, 0));

        /// <summary>
        /// Calls a target's Panel1_MouseDown with a left button, as a strike on that target.
        /// </summary>
        private void Strike(string target) =>
            Reach.Call(Target(target), "Panel1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

        /// <summary>
        /// An empty result means the find selected a row without any message.
        /// </summary>
        private List<string> Find(string keyword)
        {
            Control<TextBox>("txtFindKeyword").Text = keyword;
            return Reach.Answering(DialogResult.OK, () => Click(_form, "BtnFindOne_BtnClick"));
        }

        private GtrDataGridView List => Control<GtrDataGridView>("dgvGroupList");

        /// <summary>
        /// Draws for the selected player and lets the controller confirm it with DATAOK.
        /// </summary>
        private List<int> DrawAndSend()
        {
            Click(_form, "BtnRandom_BtnClick");
            Assert.True(Reach.Until(() =>
            {
                // DATAOK is fed again on every poll until the button reads 已发送.
                Receive(0x54, 0x05, "DATAOK");
                return Control<GtrButton>("btnRandom").BtnText == "已发送";
            }));
            // A copy of the form's IDList, the drawn target IDs in draw order.
            return Reach.Get<List<int>>(_form, "IDList").ToList();
        }

        /// <summary>
        /// Begins a run, lets the controller find the given target IDs, then ends it with End and a
        /// Yes, as Space does.
        /// </summary>
        private void Run(string begin, params int[] found)
        {
            Click(_form, begin);
            Assert.True(Reach.Get<bool>(_form, "_AlreadyBegin"));
            foreach (var id in found)
                Receive(0x54, 0x07, (byte) id);
            // End asks for confirmation, and Yes lets it finish; the wait covers the run ending
            // after the click returns.
            Reach.Answering(DialogResult.Yes, () => Click(_form, "BtnEnd_Click"));
            Assert.True(Reach.Until(() => !Reach.Get<bool>(_form, "_AlreadyBegin")));
        }

        [Fact]
        public void StartLoadsTheSettingsTargetsPenaltyBoardsAndGroupList()
        {
            SaveGroup(ConstInfo.PlayersFileNameR, Player("X1", "张三", 1), Player("X2", "李四", 1));
            Start();

            Assert.Equal("cyratia", Control<Label>("lblTitle").Text);
            Assert.Equal("抽取目标(3)", Control<GtrButton>("btnRandom").BtnText);
            // Sixteen detect targets exist after start, though this test seeds none itself.
            Assert.Equal(16, ExcelOperation.GetEntities<TargetsSetting>(ConstInfo.TargetsFileName, ConstInfo.DetectTargetsSheet).Count);
            // Three penalty boards are built inside pnlVScoresBoard.
            Assert.Equal(3, Control<Panel>("pnlVScoresBoard").Controls.Count);
            Assert.Equal(2, Control<GtrDataGridView>("dgvGroupList").Rows.Count);
            Assert.Equal("张三", Control<Label>("lblPlayerName").Text);
            Assert.True(_controller.IsConnected);
        }

        [Fact]
        public void ARunScoresTheDrawnTargetsFoundAndIsSavedFinished()
        {
            SaveGroup(ConstInfo.PlayersFileNameR, Player("X1", "张三", 1));
            Start();
            // A test run refused before the draw leaves the real run below a scored one.
            Assert.Contains("请先抽取目标", Reach.Answering(DialogResult.OK, () => Click(_form, "BtnTest_Click")).Single());
            var drawn = DrawAndSend();
            // The draw holds three different target IDs.
            Assert.Equal(3, drawn.Distinct().Count());
            // The draw is saved as dash-joined target names right away, before any run.
            Assert.Equal(string.Join("-", drawn.Select(id => (EnumTargets) id)), SavedR()[0].RandomTargets);

            // An ID outside the draw, fed between two finds of the first drawn target.
            var notDrawn = Enumerable.Range(1, 16).First(id => !drawn.Contains(id));
            // The undrawn target and the repeat add nothing, so only one find scores, giving 100.
            Run("BtnBegin_Click", drawn[0], notDrawn, drawn[0]);

            var saved = SavedR()[0];
            Assert.Equal("已完成", saved.Status);
            Assert.Equal(((EnumTargets) drawn[0]).ToString(), saved.FoundTargets);
            Assert.Equal(100, saved.DetectScore);
            Assert.Equal(100, saved.TotalScore);
            // The run's time is above zero and within the 120 passed as the match time.
            Assert.InRange(saved.TotalTime, 0.01m, 120m);
            // A found drawn target shows Exposed, while a drawn target never found shows
            // Unexposed.
            Assert.Equal(EnumTargetStatus.Exposed, Target(((EnumTargets) drawn[0]).ToString()).Status);
            Assert.Equal(EnumTargetStatus.Unexposed, Target(((EnumTargets) drawn[1]).ToString()).Status);
            // The grid's bound list is updated too, not only the saved sheet.
            Assert.Equal("已完成", ((List<DetectPlayerInfo>) Control<GtrDataGridView>("dgvGroupList").DataSource)[0].Status);
        }

        [Fact]
        public void TheListShowsAFinishedRoundsTargets_MovesAndFindsByNumber()
        {
            SaveGroup(ConstInfo.PlayersFileNameR, Finished(Player("X1", "张三", 1), "A1-B2-C3", "A1", 100),
                Player("X2", "李四", 1));
            Start();
            // For a finished round, the found drawn target is Exposed, the unfound drawn ones are
            // Unexposed, and undrawn ones are Nomal.
            Assert.Equal(EnumTargetStatus.Exposed, Target("A1").Status);
            Assert.Equal(EnumTargetStatus.Unexposed, Target("B2").Status);
            Assert.Equal(EnumTargetStatus.Nomal, Target("A2").Status);
            Assert.Equal("100", Control<GtrScoreBoard>("gtrDetectScore").ScoreText);

            Click(_form, "BtnNextGroup_BtnClick");
            Assert.Equal("李四", Control<Label>("lblPlayerName").Text);
            // Moving to an unfinished player resets the target display.
            Assert.Equal(EnumTargetStatus.Nomal, Target("A1").Status);
            Click(_form, "BtnPreGroup_BtnClick");
            Assert.Equal("张三", Current.Name);

            // Finding X2 by number selects row 1 with no message. An unknown number shows 选手不存在
            // and leaves the selection where it was.
            Assert.Empty(Find("X2"));
            Assert.Equal(1, List.SelectRow.RowIndex);
            Assert.Contains("选手不存在", Find("Z9").Single());
            Assert.Equal(1, List.SelectRow.RowIndex);
        }

        [Fact]
        public void ADrawIsRefusedWithoutController_AndForAFinishedPlayer()
        {
            SaveGroup(ConstInfo.PlayersFileNameR, Finished(Player("X1", "张三", 1), "A1-B2-C3", "A1", 100));
            Start();
            // A finished round is refused first. After the link drops, the draw is refused for the
            // missing controller, and the saved draw stays unchanged.
            Assert.Contains("该名队员已完成", Reach.Answering(DialogResult.OK, () => Click(_form, "BtnRandom_BtnClick")).Single());
            _controller.IsConnected = false;
            Assert.Contains("请先确认遥控器", Reach.Answering(DialogResult.OK, () => Click(_form, "BtnRandom_BtnClick")).Single());
            Assert.Equal("A1-B2-C3", SavedR()[0].RandomTargets);
        }

        [Fact]
        public void AnUnansweredDrawOffersToSendTheSameTargetsAgain()
        {
            SaveGroup(ConstInfo.PlayersFileNameR, Player("X1", "张三", 1));
            Start();
            var button = Control<GtrButton>("btnRandom");
            Click(_form, "BtnRandom_BtnClick");
            // Without DATAOK the button falls back to 发送 and stays enabled.
            Assert.True(Reach.Until(() => button.BtnText == "发送"));
            Assert.True(button.BtnEnable);
            var drawn = SavedR()[0].RandomTargets;

            // Sending again gives the same IDs in their saved order, and the saved draw is not
            // replaced.
            Assert.Equal(drawn.Split('-').Select(name => (int) Enum.Parse(typeof(EnumTargets), name)), DrawAndSend());
            Assert.Equal("已发送", button.BtnText);
            Assert.Equal(drawn, SavedR()[0].RandomTargets);
        }

        [Fact]
        public void ResetWipesTheRunsScoresAndSavesThat()
        {
            SaveGroup(ConstInfo.PlayersFileNameR, Player("X1", "张三", 1));
            Start();
            var drawn = DrawAndSend();
            Click(_form, "BtnBegin_Click");
            Receive(0x54, 0x07, (byte) drawn[0]);
            // A find during a run is saved immediately, before End, as a detect score of 100.
            Assert.Equal(100, SavedR()[0].DetectScore);

            // Reset, answered OK, ends the run and saves zero score, no found targets and 未完成, and
            // the draw button returns to its first text.
            Reach.Answering(DialogResult.OK, () => Click(_form, "BtnReset_Click"));
            Assert.True(Reach.Until(() => !Reach.Get<bool>(_form, "_AlreadyBegin")));
            var saved = SavedR()[0];
            Assert.Equal(0, saved.DetectScore);
            Assert.Equal("", saved.FoundTargets);
            Assert.Equal("未完成", saved.Status);
            Assert.Equal("抽取目标(3)", Control<GtrButton>("btnRandom").BtnText);
        }

        [Fact]
        public void ATestRunShowsTheTargetsAndLightsFindsButSavesNothing()
        {
            SaveGroup(ConstInfo.PlayersFileNameR, Player("X1", "张三", 1));
            Start();
            var drawn = DrawAndSend();
            Click(_form, "BtnTest_Click");
            // The test run shows the saved draw in lblTestTargets, and its countdown tops out at
            // 30.
            Assert.Equal("调试环节目标：" + SavedR()[0].RandomTargets, Control<Label>("lblTestTargets").Text);
            Assert.Equal(30, Control<GtrEllipseProcess>("epTickTime").MaxValue);
            // A find during a test run lights its target, but ending the run saves nothing and
            // clears the label.
            Receive(0x54, 0x07, (byte) drawn[0]);
            Assert.Equal(EnumTargetStatus.Exposed, Target(((EnumTargets) drawn[0]).ToString()).Status);

            Reach.Answering(DialogResult.Yes, () => Click(_form, "BtnEnd_Click"));
            Assert.True(Reach.Until(() => !Reach.Get<bool>(_form, "_AlreadyBegin")));
            var saved = SavedR()[0];
            Assert.Equal(0, saved.DetectScore);
            Assert.Equal("未完成", saved.Status);
            Assert.Equal("", Control<Label>("lblTestTargets").Text);
        }

        [Fact]
        public void ConfirmingTotalsTheBoards_MarksTheBestRound_AndRanksTheGroup()
        {
            // X1's round 1 is finished with 100, X1's round 2 is unfinished, and X2 is finished
            // with 200.
            SaveGroup(ConstInfo.PlayersFileNameR, Finished(Player("X1", "张三", 1), "A1-B2-C3", "A1", 100),
                Player("X1", "张三", 2), Finished(Player("X2", "李四", 1), "A1-B2-C3", "A1-B2", 200));
            Start();
            var land = Control<GtrScoreBoard>("gtrLandScore");
            // Two left presses raise the land score to 100.
            Press(land, MouseButtons.Left);
            Press(land, MouseButtons.Left);
            Assert.Equal(100, Current.LandScore);
            var penalty = (GtrScoreBoard) Control<Panel>("pnlVScoresBoard").Controls[0];
            Press(penalty, MouseButtons.Left);
            Press(penalty, MouseButtons.Left);
            // Two left presses and a right press leave the first penalty board at -20.
            Press(penalty, MouseButtons.Right);
            Assert.Equal("-20", penalty.ScoreText);

            // Total 180 = detect 100 + land 100 − 20. The first message gives the total and the
            // second confirms the save.
            var boxes = Reach.Answering(DialogResult.OK, () => Click(_form, "BtnConfirmScore_Click"));
            Assert.Contains("总分:180", boxes[0]);
            Assert.Contains("成绩已保存", boxes[1]);
            var saved = SavedR();
            // The sheet is re-ranked by total: X2's 200 comes first, then X1's rounds.
            Assert.Equal(new[] {"李四", "张三", "张三"}, saved.Select(player => player.Name));
            Assert.Equal(180, saved[1].TotalScore);
            Assert.Equal("触碰障碍,-20;", saved[1].ViolationScore);
            // X1's scored round is marked best and the unfinished round is not.
            Assert.Equal(new[] {"True", "False"}, saved.Skip(1).Select(player => player.IsBest));
            // The selection follows X1's confirmed round to its new row 1.
            Assert.Equal(1, List.SelectRow.RowIndex);

            // Row 2 is X1's unfinished round, so confirming it is refused.
            List.SelectRowByIndex(2);
            Assert.Contains("该队员尚未完成", Reach.Answering(DialogResult.OK, () => Click(_form, "BtnConfirmScore_Click")).Single());
        }

        [Fact]
        public void InRandALandingGoesTo300_TwoFoundTargetsAreStruck_AndTheTotalTimeCanBeTheMatchTime()
        {
            // One RandA round already finished with 150 detect and A1, A2 and B1 all found.
            SaveGroup(ConstInfo.PlayersFileNameRA, Finished(TeamPlayer("T1", "王五", "飞龙队", 1), "A1-A2-B1", "A1-A2-B1", 150));
            Start("RandA");
            // RandA shows the team, two spaces, then the player.
            Assert.Equal("飞龙队  王五", Control<Label>("lblPlayerName").Text);
            Assert.True(Target("A1").AttackValid);
            var land = Control<GtrScoreBoard>("gtrLandScoreA");
            // Four left presses bring the landing score to 300.
            for (var i = 0; i < 4; i++)
                Press(land, MouseButtons.Left);
            Assert.Equal(300, Current.LandScore);

            Strike("A1");
            Strike("A2");
            // A third strike is refused with one message and B1 stays unchecked. The two strikes
            // make 200 attack points.
            Assert.Contains("打击目标最多不能超过2个", Reach.Answering(DialogResult.OK, () => Strike("B1")).Single());
            Assert.False(Target("B1").Checked);
            Assert.Equal(200, ((DetectAndAPlayerInfo) Current).AttackScore);

            // Answering Yes on the total time board sets the time to 120, the match time.
            Reach.Answering(DialogResult.Yes, () => Press(Control<GtrScoreBoard>("gtrTotalTimeA"), MouseButtons.Left));
            Assert.Equal(120m, Current.TotalTime);

            // Total 650 = detect 150 + landing 300 + attack 200.
            Assert.Contains("总分:650", Reach.Answering(DialogResult.OK, () => Click(_form, "BtnConfirmScoreA_Click"))[0]);
            var saved = ExcelOperation.GetEntities<DetectAndAPlayerInfo>(ConstInfo.PlayersFileNameRA, "小学组").Single();
            Assert.Equal(650, saved.TotalScore);
            // Attack targets are saved with a trailing dash after each name.
            Assert.Equal("A1-A2-", saved.AttackTargets);
            Assert.Equal("True", saved.IsBest);
        }

        [Fact]
        public void InRandAFindLooksForTheTeam()
        {
            SaveGroup(ConstInfo.PlayersFileNameRA, TeamPlayer("T1", "王五", "飞龙队", 1), TeamPlayer("T2", "赵六", "雄鹰队", 1));
            Start("RandA");
            // Part of a team name finds that team's player, while a player number is not looked up
            // and gives 队伍不存在.
            Assert.Empty(Find("雄鹰"));
            Assert.Equal("赵六", Current.Name);
            Assert.Contains("队伍不存在", Find("X2").Single());
        }

        [Fact]
        public void CloseIsRefusedDuringARun_AndAsksOtherwise()
        {
            SaveGroup(ConstInfo.PlayersFileNameR, Player("X1", "张三", 1));
            Start();
            DrawAndSend();
            Click(_form, "BtnBegin_Click");
            // Closing during a run is refused with one message.
            Assert.Contains("任务中", Reach.Answering(DialogResult.OK, () => Click(_form, "btnClose_Click")).Single());
            Reach.Answering(DialogResult.Yes, () => Click(_form, "BtnEnd_Click"));
            Assert.True(Reach.Until(() => !Reach.Get<bool>(_form, "_AlreadyBegin")));

            // After the run ends, close asks first: No keeps the form shown, and Yes closes it.
            Reach.Answering(DialogResult.No, () => Click(_form, "btnClose_Click"));
            Assert.True(_form.Visible);
            Reach.Answering(DialogResult.Yes, () => Click(_form, "btnClose_Click"));
            Assert.True(_form.IsDisposed || !_form.Visible);
        }

        [Fact]
        public void StartPrunesLogsAndBackupsOlderThanAWeek()
        {
            var old = Path.Combine(ConstInfo.BackUpPath, "R20000101000000.xls");
            Directory.CreateDirectory(ConstInfo.BackUpPath);
            File.WriteAllText(old, "");
            // Backup and log files are dated eight days back, past the one-week limit.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-8));
            var oldLog = Path.Combine(ConstInfo.LogFilePath, "2000-01-01.log");
            File.WriteAllText(oldLog, "");
            File.SetLastWriteTime(oldLog, DateTime.Now.AddDays(-8));

            Start();
            Assert.False(File.Exists(old));
            Assert.False(File.Exists(oldLog));
            // Start also writes a log that contains Recive 9.
            Assert.Contains(Directory.GetFiles(ConstInfo.LogFilePath),
                log => File.ReadAllText(log).Contains("Recive 9"));
        }
    }
}
