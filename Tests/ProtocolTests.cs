/*
 * These tests check the remote controller's serial framing: building packets, parsing them and
 * reading split byte streams. They also cover a DCB flag helper, the random-target lottery and the
 * player sort and distinct comparers. xUnit builds a new instance per test, so the controller, the
 * found list and the draw counter start empty each time. Feed pushes raw chunks into the
 * controller's private receive handler, as the serial port would. The constructor callbacks record
 * draw confirmations and found target IDs. Frames with header 0x54 carry a check over the data
 * only; the 0x88 version frame's check covers every byte before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using ReconnaissanceAttackReferee.Models;
using ReconnaissanceAttackReferee.Utils;
using ReconnaissanceAttackReferee.ViewModels;
using Xunit;

namespace ReconnaissanceAttackReferee.Tests
{
    public class ProtocolTests
    {
        /// <summary>
        /// Found by name through reflection; if the handler is renamed, this is null and every Feed
        /// call throws NullReferenceException.
        /// </summary>
        private static readonly MethodInfo Receive =
            typeof(Controller).GetMethod("SerialPort_DataReceived", BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly Controller _controller;
        /// <summary>
        /// Gets each target ID passed to the controller's second callback, in arrival order, so
        /// multi-frame cases can be compared as one joined string.
        /// </summary>
        private readonly List<string> _found = new List<string>();
        private int _randomCalls;

        public ProtocolTests()
        {
            // The first callback only counts calls, letting a test see how many times a
            // confirmation reached it.
            _controller = new Controller(() => _randomCalls++, id => _found.Add(id));
        }

        /// <summary>
        /// Splits on spaces and parses each piece as base 16; null input stays null and "" gives an
        /// empty array, both of which the reject theory relies on.
        /// </summary>
        private static byte[] Hex(string hex) =>
            hex?.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray();

        /// <summary>
        /// XOR fold starting at 0, so an empty sequence gives 0; for 3, 7, 12: 3^7=4, then 4^12=8.
        /// </summary>
        private static byte Xor(IEnumerable<byte> bytes) => bytes.Aggregate((byte) 0, (a, b) => (byte) (a ^ b));

        private static byte[] Ascii(byte id, string text)
        {
            var data = Encoding.ASCII.GetBytes(text);
            // The check is the XOR of the text bytes alone; header, ID and count are left out.
            return new byte[] {0x54, id, (byte) data.Length}.Concat(data).Concat(new[] {Xor(data)}).ToArray();
        }

        private static byte[] Version(string text)
        {
            var head = new byte[] {0x88, 0x09, (byte) text.Length}.Concat(Encoding.ASCII.GetBytes(text)).ToArray();
            // Unlike Ascii, the check here folds the header, ID and count together with the text.
            return head.Concat(new[] {Xor(head)}).ToArray();
        }

        private void Feed(params byte[][] chunks)
        {
            // Each chunk is a separate call, so the controller has to carry a partial frame over
            // from one call to the next.
            foreach (var chunk in chunks)
                Receive.Invoke(_controller, new object[] {chunk});
        }

        [Fact]
        public void Packet_DrawFrame_PadsToDataSizeAndXorsData()
        {
            // The expected count byte is 3, the number of values, while the data is padded with
            // zeros up to DataSize 6; the check is 3^7^12 = 8, since the zeros don't change it.
            var packet = new ControllerProtocol {ID = 0x05, DataSize = 6, Data = new[] {"3", "7", "12"}}.Packet();

            Assert.Equal(new byte[] {0x54, 0x05, 3, 3, 7, 12, 0, 0, 0, 3 ^ 7 ^ 12}, packet);
        }

        [Fact]
        public void Packet_AsciiFrame_WritesTextBytes()
        {
            // Letters go out as their ASCII codes; 4D^59=14, ^49=5D, ^53=0E, ^50=5E, ^43=1D gives
            // the last byte.
            var packet = new ControllerProtocol {ID = 0x01, DataSize = 6, Data = new[] {"M", "Y", "I", "S", "P", "C"}}.Packet();

            Assert.Equal(Hex("54 01 06 4D 59 49 53 50 43 1D"), packet);
        }

        [Fact]
        public void UnPacket_TargetFrame_ReadsIdAsNumber()
        {
            var protocol = new ControllerProtocol();

            // One data byte 05 with check 05; the byte comes back as the decimal string "5".
            Assert.True(protocol.UnPacket(Hex("54 07 01 05 05")));
            Assert.Equal("5", protocol.Data[0]);
        }

        [Fact]
        public void UnPacket_VersionFrame_ChecksAllBytes()
        {
            var protocol = new ControllerProtocol();

            Assert.True(protocol.UnPacket(Version("RC#QF-V1.0")));
            // Data holds pieces that concatenate back to the full text.
            Assert.Equal("RC#QF-V1.0", string.Concat(protocol.Data));
        }

        /// <summary>
        /// Cases: wrong check, empty, null, header only, header and ID, a zero count, and a count
        /// of 3 with only two bytes after it.
        /// </summary>
        [Theory]
        [InlineData("54 07 01 05 06")]
        [InlineData("")]
        [InlineData(null)]
        [InlineData("54")]
        [InlineData("54 07")]
        [InlineData("54 07 00 00")]
        [InlineData("54 07 03 05 05")]
        public void UnPacket_RejectsBadCheckOrNoBytes(string hex)
        {
            Assert.False(new ControllerProtocol().UnPacket(Hex(hex)));
        }

        [Fact]
        public void SerialPort_SetDcbFlag_ChangesTheCallersBlock()
        {
            // For the change to show up, the block must go in as a by-reference argument, which
            // Invoke writes back into args[2].
            var args = new object[] {4, 2, new SerialPortWin32.Dcb {flags = 0x31}};

            typeof(SerialPortWin32).GetMethod("SetDcbFlag", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new SerialPortWin32(), args);

            // 0x31 becoming 0x21 means bit 4 is cleared while bits 0 and 5 are kept.
            Assert.Equal(0x21u, ((SerialPortWin32.Dcb) args[2]).flags);
        }

        [Fact]
        public void Controller_Heartbeat_MarksConnected()
        {
            Feed(Ascii(0x01, "MYISRC"));

            Assert.True(_controller.IsConnected);
        }

        [Theory]
        [InlineData("RC#QF-V1.0", true)]
        [InlineData("XY-V1.0", false)]
        public void Controller_VersionReply_SetsVersionAndLinksOnlyKnownBoards(string text, bool linked)
        {
            string reported = null;
            _controller.SetVersionCallBack(v => reported = v);

            Feed(Version(text));

            Assert.Equal(text, _controller.VersionNo);
            Assert.Equal(text, reported);
            // Both texts set VersionNo and reach the callback; only the first links.
            Assert.Equal(linked, _controller.IsLinked);
        }

        [Fact]
        public void Controller_DataOk_ConfirmsDrawUntilReset()
        {
            var ids = new[] {"1", "2", "3"};

            // The confirmation frame should reach the first callback exactly once, and SendRandom
            // then succeeds until ResetSendRandState clears the state.
            Feed(Ascii(0x05, "DATAOK"));

            Assert.Equal(1, _randomCalls);
            Assert.True(_controller.SendRandom(ids));
            _controller.ResetSendRandState();
            Assert.False(_controller.SendRandom(ids));
        }

        [Fact]
        public void Controller_ModeReply_ReachesModeCallBack()
        {
            string mode = null;
            _controller.SetModeCallBack(m => mode = m);

            Feed(Ascii(0x08, "NORMAL"));

            Assert.Equal("NORMAL", mode);
        }

        /// <summary>
        /// Cases in turn: one frame, the same frame split across two reads, two frames back to
        /// back, and noise bytes before the header. The last two are a bad-check frame followed by
        /// a good one, and a count-7 frame (seven 01s, check 01) that reports nothing while the
        /// next frame is still read.
        /// </summary>
        [Theory]
        [InlineData("54 07 01 05 05", "5")]
        [InlineData("54 07 01|05 05", "5")]
        [InlineData("54 07 01 05 05 54 07 01 07 07", "5 7")]
        [InlineData("00 FF 13 54 07 01 05 05", "5")]
        [InlineData("54 07 01 05 06 54 07 01 07 07", "7")]
        [InlineData("54 07 07 01 01 01 01 01 01 01 01 54 07 01 05 05", "5")]
        public void Controller_Receive_FramesFoundTargets(string chunks, string found)
        {
            // Each "|" marks a read boundary, and each part becomes its own chunk.
            Feed(chunks.Split('|').Select(Hex).ToArray());

            Assert.Equal(found, string.Join(" ", _found));
        }

        /// <summary>
        /// Makes sixteen targets with IDs 1 to 16; the predicate picks the random sources, and IDs
        /// below 9 fall in region L, the rest in R.
        /// </summary>
        private static List<TargetsSetting> Targets(Func<int, bool> random) =>
            Enumerable.Range(1, 16).Select(id => new TargetsSetting
            {
                ID = id.ToString(), TargetName = ((EnumTargets) id).ToString(), DetectScore = 100, AttackScore = 100,
                IsRandomSource = random(id) ? 1 : 0, RegionName = id < 9 ? "L" : "R"
            }).ToList();

        [Fact]
        public void Lottery_DrawsDistinctRandomTargets()
        {
            // With id > 4 the random sources are 5 to 16, twelve in all.
            var randomIds = Enumerable.Range(5, 12).ToList();
            var five = new RandomHelper().Lottery(5, Targets(id => id > 4));
            var all = new RandomHelper().Lottery(12, Targets(id => id > 4));

            Assert.Equal(5, five.Count);
            Assert.Equal(5, five.Distinct().Count());
            Assert.Empty(five.Except(randomIds));
            // Drawing all twelve must return each source exactly once.
            Assert.Equal(randomIds, all.OrderBy(id => id));
        }

        [Fact]
        public void Lottery_MoreThanRandomTargets_Throws()
        {
            // Thirteen is one more than the twelve sources, so the draw must throw; the exact
            // message text is checked.
            var error = Assert.ThrowsAny<Exception>(() => new RandomHelper().Lottery(13, Targets(id => id > 4)));

            Assert.Equal("抽取数不能大于可抽取目标数", error.Message);
        }

        private static DetectAndAPlayerInfo Run(string name, string status, int score, decimal totalTime = 0, decimal detectTime = 0) =>
            new DetectAndAPlayerInfo {Name = name, Status = status, TotalScore = score, TotalTime = totalTime, DetectTime = detectTime};

        [Fact]
        public void DetectPlayerSortCompare_FinishedFirst_ThenScore_ThenDetectTime()
        {
            // The unfinished 900 sorts last, the finished ones go by score, and the tie at 200
            // goes by DetectTime (20 before 30) even though "fast" has the larger TotalTime.
            var players = new List<DetectPlayerInfo>
            {
                new DetectPlayerInfo {Name = "open", Status = "未完成", TotalScore = 900},
                new DetectPlayerInfo {Name = "slow", Status = "已完成", TotalScore = 200, DetectTime = 30, TotalTime = 1},
                new DetectPlayerInfo {Name = "best", Status = "已完成", TotalScore = 300, DetectTime = 50},
                new DetectPlayerInfo {Name = "fast", Status = "已完成", TotalScore = 200, DetectTime = 20, TotalTime = 9}
            };

            players.Sort(new DetectPlayerSortCompare());

            Assert.Equal(new[] {"best", "fast", "slow", "open"}, players.Select(p => p.Name));
        }

        [Fact]
        public void DetectAndAPlayerSortCompare_TieOnScore_UsesTotalTimeThenDetectTime()
        {
            // 400 leads; at 300, TotalTime 90 comes before 100, and within 90, DetectTime 40 comes
            // before 50.
            var players = new List<DetectAndAPlayerInfo>
            {
                Run("open", "未完成", 900), Run("longTotal", "已完成", 300, 100, 10), Run("slowDetect", "已完成", 300, 90, 50),
                Run("top", "已完成", 400, 200, 90), Run("fastDetect", "已完成", 300, 90, 40)
            };

            players.Sort(new DetectAndAPlayerSortCompare());

            Assert.Equal(new[] {"top", "fastDetect", "slowDetect", "longTotal", "open"}, players.Select(p => p.Name));
        }

        [Fact]
        public void DistinctComparers_MergeSameNoAndNameAcrossRounds()
        {
            // Rows match on No and Name while MatchNumber is ignored, and Distinct keeps the first
            // of each pair, so round 1 survives.
            var detect = new[]
            {
                new DetectPlayerInfo {No = "1", Name = "A", MatchNumber = 1}, new DetectPlayerInfo {No = "1", Name = "A", MatchNumber = 2},
                new DetectPlayerInfo {No = "1", Name = "B", MatchNumber = 1}, new DetectPlayerInfo {No = "2", Name = "A", MatchNumber = 1}
            };
            var strike = new[]
            {
                new DetectAndAPlayerInfo {No = "1", Name = "A", MatchNumber = 1}, new DetectAndAPlayerInfo {No = "1", Name = "A", MatchNumber = 2},
                new DetectAndAPlayerInfo {No = "1", Name = "B", MatchNumber = 1}, new DetectAndAPlayerInfo {No = "2", Name = "A", MatchNumber = 1}
            };

            Assert.Equal(new[] {"1A1", "1B1", "2A1"}, detect.Distinct(new DetectPlayerDistinctCompare()).Select(p => p.No + p.Name + p.MatchNumber));
            Assert.Equal(new[] {"1A1", "1B1", "2A1"}, strike.Distinct(new DetectAndAPlayerDistinctCompare()).Select(p => p.No + p.Name + p.MatchNumber));
        }

        [Fact]
        public void ImportPlayerDistinctCompare_MatchesOnAllFiveKeys()
        {
            // A fresh object on each call keeps one change from leaking into the next case.
            Func<ImportPlayerInfo> make = () => new ImportPlayerInfo
                {Match = "M", Events = "E", Group_Type = "G", No = "1", Name = "A", Team = "T", SysSeq = "1"};
            var comparer = new ImportPlayerDistinctCompare();
            var other = make();
            other.Team = "T2";
            other.SysSeq = "2";
            // Team and SysSeq differ here, yet the two still compare equal, so neither field is a
            // key.
            Assert.True(comparer.Equals(make(), other));

            // Each change alters one of the five keys alone, and each on its own must break
            // equality.
            var changes = new Action<ImportPlayerInfo>[]
                {p => p.Match = "x", p => p.Events = "x", p => p.Group_Type = "x", p => p.No = "x", p => p.Name = "x"};
            foreach (var change in changes)
            {
                var changed = make();
                change(changed);
                Assert.False(comparer.Equals(make(), changed));
            }
        }
    }
}
