/*
 * Drives the player-list editor and the match settings dialog against workbooks and settings under
 * the test program folder. The tests call the forms' private handlers through Reach instead of
 * clicking. Registration writes an import workbook whose header row comes from a row type's
 * Description attributes in Sequence order. The editor imports that workbook, and Group reads one
 * group sheet of the players file back. The settings tests seed sixteen target rows and link a
 * Controller by feeding it one frame before opening ControllerSet. Every form shown is kept so
 * Dispose can release it before the base fixture cleans up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    /// A registration sheet row: the import headers, in their order.
    /// </summary>
    public class RegistrationRow
    {
        /// <summary>
        /// Every column but the player name and number has a default, so each test row sets only
        /// those and what it varies.
        /// </summary>
        [Description("序号"), NPOIUtil.Sequence(No = 1)] public string SysSeq { get; set; } = "1";
        [Description("赛事"), NPOIUtil.Sequence(No = 2)] public string Match { get; set; } = "无人机大赛";
        [Description("赛项"), NPOIUtil.Sequence(No = 3)] public string Events { get; set; } = "侦察";
        [Description("代表队名称"), NPOIUtil.Sequence(No = 4)] public string Delegation { get; set; } = "实验中学";
        [Description("队伍名称"), NPOIUtil.Sequence(No = 5)] public string Team { get; set; } = "雄鹰队";
        [Description("组别"), NPOIUtil.Sequence(No = 6)] public string Group_Type { get; set; } = "小学组";
        [Description("选手"), NPOIUtil.Sequence(No = 7)] public string Name { get; set; }
        [Description("领队"), NPOIUtil.Sequence(No = 8)] public string Team_Leader { get; set; } = "王老师";
        /// <summary>
        /// An empty status is imported as 未完成, while a given status such as 已完成 is kept as it is.
        /// </summary>
        [Description("比赛状态"), NPOIUtil.Sequence(No = 9)] public string Status { get; set; } = "";
        [Description("选手编号"), NPOIUtil.Sequence(No = 10)] public string No { get; set; }
        [Description("选手单位"), NPOIUtil.Sequence(No = 11)] public string Organization { get; set; } = "实验中学";
        [Description("指导老师"), NPOIUtil.Sequence(No = 12)] public string Teacher { get; set; } = "李老师";
        [Description("主领队电话"), NPOIUtil.Sequence(No = 13)] public string Leader_Phone { get; set; } = "13800000000";
    }

    /// <summary>
    /// Carries only the 序号 and 选手 headers, so a sheet built from it lacks 选手编号 and the other
    /// required headers.
    /// </summary>
    public class RegistrationRowWithoutNumber
    {
        [Description("序号"), NPOIUtil.Sequence(No = 1)] public string SysSeq { get; set; } = "1";
        [Description("选手"), NPOIUtil.Sequence(No = 2)] public string Name { get; set; } = "张三";
    }

    /// <summary>
    /// The player-list editor and the match settings dialog, each shown as MainForm opens it.
    /// </summary>
    public class DialogTests : ProgramFolderTest
    {
        /// <summary>
        /// Holds each form passed through Show so that Dispose can release them all.
        /// </summary>
        private readonly List<Form> _forms = new List<Form>();

        public override void Dispose()
        {
            // Forms are disposed before base.Dispose runs, so they are gone before the fixture's
            // own cleanup.
            _forms.ForEach(form => form.Dispose());
            base.Dispose();
        }

        /// <summary>
        /// The form is registered before Show is called, so a form whose Show throws is still
        /// disposed. The same instance is returned with its own type.
        /// </summary>
        private T Show<T>(T form) where T : Form
        {
            _forms.Add(form);
            form.Show();
            return form;
        }

        /// <summary>
        /// Writes the rows into registration.xls under Folder's DB directory. CreateFile keeps a
        /// file that already exists, then the 报名表 sheet gets T's header row and one row per item in
        /// array order.
        /// </summary>
        private static string Registration<T>(params T[] rows)
        {
            var fileName = Path.Combine(Folder, "DB", "registration.xls");
            ExcelOperation.CreateFile(fileName);
            ExcelOperation.CreateTabel(fileName, "报名表", typeof(T));
            ExcelOperation.AppendFromList(fileName, "报名表", rows.ToList());
            return fileName;
        }

        /// <summary>
        /// Reads one 组别 sheet of the players file in stored order; the import puts each group on
        /// its own sheet.
        /// </summary>
        private static List<DetectPlayerInfo> Group(string group) =>
            ExcelOperation.GetEntities<DetectPlayerInfo>(ConstInfo.PlayersFileNameR, group);

        /// <summary>
        /// Calls the editor's private ImportFile and returns its text result. Empty means success;
        /// anything else carries a message. Exceptions arrive wrapped in TargetInvocationException.
        /// </summary>
        private static string ImportInto(EditPlayerList editor, string fileName) =>
            (string) Reach.Call(editor, "ImportFile", fileName);

        [Fact]
        public void ImportAddsEachGroupsPlayersAsFirstRounds_DroppingDuplicates()
        {
            // The third row repeats the first's number and name with another 序号, the second is
            // already finished, and the fourth is in another group and team.
            var fileName = Registration(new RegistrationRow {No = "X1", Name = "张三"},
                new RegistrationRow {No = "X2", Name = "李四", Status = "已完成"},
                new RegistrationRow {No = "X1", Name = "张三", SysSeq = "3"},
                new RegistrationRow {No = "C1", Name = "王五", Group_Type = "初中组", Team = "飞龙队"});
            var editor = Show(new EditPlayerList());

            // The import succeeds as a whole: the repeated X1 row is dropped instead of failing
            // the import.
            Assert.Equal("", ImportInto(editor, fileName));
            var primary = Group("小学组");
            // Only two 小学组 players are stored, in sheet order, and each becomes round 1.
            Assert.Equal(new[] {"张三", "李四"}, primary.Select(player => player.Name));
            Assert.All(primary, player => Assert.Equal(1, player.MatchNumber));
            Assert.Equal(new[] {"未完成", "已完成"}, primary.Select(player => player.Status));
            Assert.Equal("实验中学", primary[0].Organization);
            // The 初中组 row lands alone on its own sheet with its team kept.
            Assert.Equal("飞龙队", Group("初中组").Single().Team);

            // Importing the same file again reports that the data already exists and adds nothing,
            // so the group still has two players.
            Assert.Contains("要添加数据已存在", ImportInto(editor, fileName));
            Assert.Equal(2, Group("小学组").Count);
        }

        [Fact]
        public void ImportNamesTheMissingHeaders()
        {
            var fileName = Registration(new RegistrationRowWithoutNumber());
            var editor = Show(new EditPlayerList());
            // ImportFile throws, and the reflective call wraps the exception, so the message is
            // read from InnerException.
            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => ImportInto(editor, fileName));
            // 选手编号 is named as missing. 选手 followed by the list separator is absent, so a header
            // that is present is not listed, even though it is a prefix of 选手编号.
            Assert.Contains("选手编号", error.InnerException.Message);
            Assert.DoesNotContain("选手、", error.InnerException.Message);
            // A refused import leaves no players file behind.
            Assert.False(File.Exists(ConstInfo.PlayersFileNameR));
        }

        [Fact]
        public void AddingARoundGivesThePlayerTheNextRound_AndDeleteRemovesAllTheirRounds()
        {
            // X1 has rounds 1 and 2 and X2 has round 1. X1's first round carries a score and team,
            // so the test can see which fields a new round copies.
            ExcelOperation.AppendFileRange(ConstInfo.PlayersFileNameR, "小学组", new List<DetectPlayerInfo>
            {
                new DetectPlayerInfo {No = "X1", Name = "张三", Group_Type = "小学组", MatchNumber = 1, Status = "已完成", TotalScore = 90, Team = "雄鹰队"},
                new DetectPlayerInfo {No = "X2", Name = "李四", Group_Type = "小学组", MatchNumber = 1},
                new DetectPlayerInfo {No = "X1", Name = "张三", Group_Type = "小学组", MatchNumber = 2, Status = "已完成"}
            });
            var editor = Show(new EditPlayerList());
            var list = Reach.Get<GtrDataGridView>(editor, "dgvPlayers");

            // Row 0 is X1's first round.
            list.SelectRowByIndex(0);
            // No message is expected when a round is added to a selected player.
            Assert.Empty(Reach.Answering(DialogResult.OK, () => Reach.Call(editor, "BtnAddRound_BtnClick", null, EventArgs.Empty)));
            var added = Group("小学组").Last();
            // The new round follows X1's highest round, 2 + 1 = 3, not the selected round 1.
            // Status and score start fresh while the team is copied.
            Assert.Equal(3, added.MatchNumber);
            Assert.Equal("未完成", added.Status);
            Assert.Equal(0, added.TotalScore);
            Assert.Equal("雄鹰队", added.Team);
            // The grid shows the added round, four rows in all.
            Assert.Equal(4, list.Rows.Count);

            list.SelectRowByIndex(0);
            // One confirmation naming the player is expected, and deleting from one of X1's rows
            // removes all three of X1's rounds.
            Assert.Contains("张三", Reach.Answering(DialogResult.OK, () => Reach.Call(editor, "BtnDelete_BtnClick", null, EventArgs.Empty)).Single());
            Assert.Equal(new[] {"李四"}, Group("小学组").Select(player => player.Name));
            // Only X2's row remains in the grid.
            Assert.Single(list.Rows);
        }

        [Fact]
        public void AddingARoundWithNoPlayerSelectedIsRefused()
        {
            var editor = Show(new EditPlayerList());
            // No players are seeded, so no row is selected and the add is refused with exactly one
            // message.
            Assert.Contains("请先选中一名队员", Reach.Answering(DialogResult.OK,
                () => Reach.Call(editor, "BtnAddRound_BtnClick", null, EventArgs.Empty)).Single());
        }

        /// <summary>
        /// Builds a controller with empty callbacks and feeds it a frame carrying a version string,
        /// which ControllerSet shows in lblVersion.
        /// </summary>
        private static Controller LinkedController()
        {
            var controller = new Controller(() => { }, id => { });
            Reach.Feed(controller, 0x88, 0x09, "RC#QF-V1.0");
            return controller;
        }

        /// <summary>
        /// Collects every descendant control of type T. At each level the direct children come
        /// first, then each child's subtree; grid rows are controls here, so this reaches the cells
        /// inside a row.
        /// </summary>
        private static IEnumerable<T> Cells<T>(System.Windows.Forms.Control parent) =>
            parent.Controls.OfType<T>().Concat(parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(Cells<T>));

        [Fact]
        public void SettingsOkSavesTheSettingsAndTheShownModesTargets()
        {
            // Seeds sixteen target rows, IDs 1 to 16, all with IsRandomSource 1, so a single
            // toggle shows up as 0 on the first row only.
            var defaults = Enumerable.Range(1, 16).Select(id => new TargetsSetting
                {TargetName = ((EnumTargets) id).ToString(), ID = id.ToString(), DetectScore = 50, AttackScore = 100, IsRandomSource = 1}).ToList();
            ExcelOperation.AppendFileRange(ConstInfo.TargetsFileName, ConstInfo.DetectAndATargetsSheet, defaults);
            var controller = LinkedController();
            // ControllerSet opens with 3, 120 and 30. The first two are overwritten below, while
            // 30 is saved unchanged as TestTime.
            var settings = Show(new ControllerSet(controller, 3, 120, 30));
            Assert.Equal("版本：RC#QF-V1.0", Reach.Get<Label>(settings, "lblVersion").Text);
            // A second frame changes the mode label; the test polls with Reach.Until instead of
            // checking once.
            Reach.Feed(controller, 0x54, 0x08, "NORMAL");
            Assert.True(Reach.Until(() => Reach.Get<Label>(settings, "lblMode").Text == "模式：NORMAL"));

            Reach.Get<GtrTextBoxEx>(settings, "txtCaption").InputText = "测试赛";
            Reach.Get<GtrTextBoxEx>(settings, "txtTargetCount").InputText = "4";
            Reach.Get<GtrTextBoxEx>(settings, "txtMatchTime").InputText = "90";
            // rbCZ and rbRandA are fetched as labels and clicked through OnClick; they are saved
            // as CurrentGroupType CZ and MatchMode RandA.
            Reach.Call(Reach.Get<Label>(settings, "rbCZ"), "OnClick", EventArgs.Empty);
            Reach.Call(Reach.Get<Label>(settings, "rbRandA"), "OnClick", EventArgs.Empty);
            var grid = Reach.Get<GtrDataGridView>(settings, "dgvTargets");
            Assert.Equal(16, grid.Rows.Count);

            var firstRow = (System.Windows.Forms.Control) grid.Rows[0];
            // The first text cell of row 0 becomes 150, which is saved as the first target's
            // DetectScore.
            Cells<GtrCustomTextBoxCell>(firstRow).First().InputText = "150";
            // A left mouse-down on the row's only checkbox cell flips its IsRandomSource from 1 to
            // 0.
            Reach.Call(Cells<GtrCheckBoxCell>(firstRow).Single(), "CheckBox_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Reach.Call(settings, "BtnOK_BtnClick", null, EventArgs.Empty);

            Assert.Equal(DialogResult.OK, settings.DialogResult);
            // The expected values line up with the keys, all read from the Settings section.
            Assert.Equal(new[] {"测试赛", "4", "90", "30", "CZ", "RandA"},
                new[] {"MatchCaption", "TargetCount", "MatchTime", "TestTime", "CurrentGroupType", "MatchMode"}
                    .Select(key => CfgOperation.ReadSetting("Settings", key)));
            var saved = ExcelOperation.GetEntities<TargetsSetting>(ConstInfo.TargetsFileName, ConstInfo.DetectAndATargetsSheet);
            // All sixteen targets are saved, not only the changed one.
            Assert.Equal(16, saved.Count);
            Assert.Equal(150, saved[0].DetectScore);
            Assert.Equal(0, saved[0].IsRandomSource);
            Assert.Equal(1, saved[1].IsRandomSource);
            // After OK, both controller callbacks are left null.
            Assert.Null(controller.ModeCallBack);
            Assert.Null(controller.VersionCallBack);
        }

        [Fact]
        public void SettingsCancelWritesNothing()
        {
            var settings = Show(new ControllerSet(LinkedController(), 3, 120, 30));
            Reach.Get<GtrTextBoxEx>(settings, "txtTargetCount").InputText = "5";
            // The text box was changed to 5 before Cancel, so an empty TargetCount shows that
            // nothing was written.
            Reach.Call(Reach.Get<GtrButton>(settings, "btnCancel"), "OnClick", EventArgs.Empty);
            Assert.Equal("", CfgOperation.ReadSetting("Settings", "TargetCount"));
            Assert.NotEqual(DialogResult.OK, settings.DialogResult);
        }
    }
}
