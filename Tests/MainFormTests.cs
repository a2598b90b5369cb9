using System;
using System.Collections.Generic;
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
            CfgOperation.WriteSetting("Settings", "MatchMode", mode);
            _form = new MainForm();
            _controller = new Controller(_form.ReceiveEvent,
                (Action<string>) Delegate.CreateDelegate(typeof(Action<string>), _form, "FindTargetEvent"));
            Receive(0x88, 0x09, "RC#QF-V1.0");
            Receive(0x54, 0x01, "MYISRC");
            _controller.SetAcceptState(false);
            Reach.Set(typeof(MainForm), "_controller", _controller);
            _form.Show();
            Assert.True(Reach.Until(() => Control<GtrDataGridView>("dgvGroupList").DataSource != null));
            return _form;
        }

        public override void Dispose()
        {
            _form?.Dispose();
            Reach.Set(typeof(MainForm), "_controller", null);
            base.Dispose();
        }

        private void Receive(byte header, byte id, string text)
        {
            Receive(header, id, text.Select(c => (byte) c).ToArray());
        }

        private void Receive(byte header, byte id, params byte[] data)
        {
            var frame = new List<byte> {header, id, (byte) data.Length};
            frame.AddRange(data);
            frame.Add((header == 0x54 ? data : frame.ToArray()).Aggregate((byte) 0, (check, b) => (byte) (check ^ b)));
            Reach.Call(_controller, "SerialPort_DataReceived", frame.ToArray());
        }

        private T Control<T>(string name) => Reach.Get<T>(_form, name);
        private PlayerInfo Current => Reach.Get<PlayerInfo>(_form, "_CurrentPlayer");
        private GtrDetectionTarget Target(string name) => Targets().First(target => (string) target.Tag == name);

        private IEnumerable<GtrDetectionTarget> Targets() =>
            Enumerable.Range(1, 16).Select(i => (GtrDetectionTarget) _form.Controls.Find($"target{i}", false)[0]);

        private static List<DetectPlayerInfo> SavedR() =>
            ExcelOperation.GetEntities<DetectPlayerInfo>(ConstInfo.PlayersFileNameR, "小学组");

        private static void SaveGroup<T>(string fileName, params T[] players) =>
            ExcelOperation.AppendFileRange(fileName, "小学组", players.ToList());

        private static void Click(object handlerOwner, string handler) =>
            Reach.Call(handlerOwner, handler, null, EventArgs.Empty);

        /// <summary>
        /// Draws for the selected player and lets the controller confirm it with DATAOK.
        /// </summary>
        private List<int> DrawAndSend()
        {
            Click(_form, "BtnRandom_BtnClick");
            Assert.True(Reach.Until(() =>
            {
                Receive(0x54, 0x05, "DATAOK");
                return Reach.Get<bool>(_form, "_IsSent");
            }));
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
            Assert.Equal(16, ExcelOperation.GetEntities<TargetsSetting>(ConstInfo.TargetsFileName, ConstInfo.DetectTargetsSheet).Count);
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
            var drawn = DrawAndSend();
            Assert.Equal(3, drawn.Distinct().Count());
            Assert.Equal(string.Join("-", drawn.Select(id => (EnumTargets) id)), SavedR()[0].RandomTargets);

            var notDrawn = Enumerable.Range(1, 16).First(id => !drawn.Contains(id));
            Run("BtnBegin_Click", drawn[0], notDrawn, drawn[0]);

            var saved = SavedR()[0];
            Assert.Equal("已完成", saved.Status);
            Assert.Equal(((EnumTargets) drawn[0]).ToString(), saved.FoundTargets);
            Assert.Equal(100, saved.DetectScore);
            Assert.Equal(100, saved.TotalScore);
            Assert.InRange(saved.TotalTime, 0.01m, 120m);
            Assert.Equal(EnumTargetStatus.Exposed, Target(((EnumTargets) drawn[0]).ToString()).Status);
            Assert.Equal(EnumTargetStatus.Unexposed, Target(((EnumTargets) drawn[1]).ToString()).Status);
            Assert.Equal("已完成", ((List<DetectPlayerInfo>) Control<GtrDataGridView>("dgvGroupList").DataSource)[0].Status);
        }
    }
}
