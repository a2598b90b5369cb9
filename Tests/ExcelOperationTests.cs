/*
 * Checks ExcelOperation's workbook calls against files in a temporary folder that each test
 * instance creates and deletes. Pilot sets the columns through Sequence and Description, and its
 * condition attributes choose the key columns: Group and Name for Update, Group, Name and No for
 * Add, and Group alone for Delete. Seed builds a file with one typed sheet of rows. Read turns a
 * sheet back into a space-separated Group/Name/No/Score string, so a whole sheet compares in one
 * assertion. Tests that rewrite a 300-row file shorter also check its length against a fresh
 * write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using NPOIUtil;
using NPOIUtil.CustomAttributes;
using Xunit;

namespace ReconnaissanceAttackReferee.Tests
{
    public class ExcelOperationTests : IDisposable
    {
        public class Pilot
        {
            /// <summary>
            /// Group is in all three condition sets, so it is the only key Delete matches on.
            /// </summary>
            [Sequence(No = 0), Description("组别"), UpdateCondition, AddCondition, DeleteCondition]
            public string Group { get; set; } = "";

            /// <summary>
            /// Name joins Group as the Update key, so every row with both equal is rewritten.
            /// </summary>
            [Sequence(No = 1), Description("姓名"), UpdateCondition, AddCondition]
            public string Name { get; set; } = "";

            /// <summary>
            /// No is an Add key only: the same group and name with a new number count as a new row.
            /// </summary>
            [Sequence(No = 2), Description("编号"), AddCondition]
            public string No { get; set; } = "";

            /// <summary>
            /// Score is in no condition set, so a row that differs only in Score still counts as a
            /// duplicate.
            /// </summary>
            [Sequence(No = 3), Description("得分")]
            public int Score { get; set; }
        }

        /// <summary>
        /// Pilot's header row as CreateTabel writes it from the Description values in Sequence
        /// order.
        /// </summary>
        private static readonly string[] Headers = {"组别", "姓名", "编号", "得分"};
        /// <summary>
        /// Unique for each test instance, since xUnit builds a new instance per test; Dispose
        /// deletes it with everything inside.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ExcelOperationTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Seed and most tests use a.xls, so each test has one main workbook plus any named copies.
        /// </summary>
        private string FilePath(string name = "a.xls") => Path.Combine(_dir, name);

        private static Pilot P(string group, string name, string no, int score = 0) =>
            new Pilot {Group = group, Name = name, No = no, Score = score};

        /// <summary>
        /// Keeps sheet order; two rows give, for example, G1/A/1/5 G1/B/2/6.
        /// </summary>
        private static string Show(IEnumerable<Pilot> pilots) =>
            string.Join(" ", pilots.Select(p => $"{p.Group}/{p.Name}/{p.No}/{p.Score}"));

        /// <summary>
        /// With no rows the sheet ends up holding only its header row.
        /// </summary>
        private string Seed(string sheet, params Pilot[] pilots)
        {
            var file = FilePath();
            ExcelOperation.CreateFile(file);
            ExcelOperation.CreateTabel(file, sheet, typeof(Pilot));
            ExcelOperation.AppendFromList(file, sheet, pilots.ToList());
            return file;
        }

        private static string Read(string file, string sheet) => Show(ExcelOperation.GetEntities<Pilot>(file, sheet));

        /// <summary>
        /// Rows A1…An in group G1 numbered 1…n. The 300-row files are the ones later checked with
        /// AssertNoStaleBytes.
        /// </summary>
        private static Pilot[] Many(int count) => Enumerable.Range(1, count).Select(i => P("G1", "A" + i, i.ToString())).ToArray();

        /// <summary>
        /// The file's length against that of the same workbook written afresh, so bytes left over
        /// from a longer earlier file show.
        /// </summary>
        private void AssertNoStaleBytes(string file)
        {
            // CopyFile writes the same workbook anew, so the copy's length is what a fresh write
            // of that content takes.
            var copy = FilePath("rewritten.xls");
            ExcelOperation.CopyFile(file, copy);
            Assert.Equal(new FileInfo(copy).Length, new FileInfo(file).Length);
        }

        [Fact]
        public void CopyFile_ReturnsFirstSheetName_AndWritesReadableCopy()
        {
            var file = Seed("S1", P("G1", "A", "1", 5));
            // A second sheet is added after S1, yet CopyFile still returns S1, the first.
            ExcelOperation.CreateTabel(file, "S2", typeof(Pilot));
            var copy = FilePath("copy.xls");

            Assert.Equal("S1", ExcelOperation.CopyFile(file, copy));
            Assert.Equal("G1/A/1/5", Read(copy, "S1"));
        }

        [Fact]
        public void GetHeadersIndex_MapsTrimmedHeadersToColumns()
        {
            var file = FilePath();
            ExcelOperation.CreateFile(file);
            // The second header is padded with spaces, and the index key comes out trimmed.
            ExcelOperation.CreateTabel(file, "S", new List<string> {"组别", " 姓名 ", "编号"});

            var index = ExcelOperation.GetHeadersIndex(file);

            Assert.Equal(new Dictionary<string, int> {{"组别", 0}, {"姓名", 1}, {"编号", 2}}, index);
        }

        [Fact]
        public void AppendFromList_AddsRowsAfterExistingOnes()
        {
            var file = Seed("S", P("G1", "A", "1", 5));

            ExcelOperation.AppendFromList(file, "S", new List<Pilot> {P("G1", "B", "2", 6), P("G2", "C", "3", 7)});

            Assert.Equal("G1/A/1/5 G1/B/2/6 G2/C/3/7", Read(file, "S"));
        }

        [Fact]
        public void ImportToSingleSheetWithCover_ReplacesOldRows()
        {
            // Starts from 300 rows, so replacing them with one row shrinks the file.
            var file = Seed("S", Many(300));

            ExcelOperation.ImportToSingleSheetWithCover(file, "S", new List<Pilot> {P("G2", "C", "3", 9)});

            Assert.Equal("G2/C/3/9", Read(file, "S"));
            // The header row survives the cover, and the file shrinks to a fresh write's length.
            Assert.Equal(Headers, ExcelOperation.GetFileHeaderNames(file, 0));
            AssertNoStaleBytes(file);
        }

        [Fact]
        public void ImportToSingleSheetWithCover_CreatesAMissingSheet()
        {
            var file = Seed("S", P("G1", "A", "1", 5));

            // Covering a sheet that does not exist creates it and leaves S untouched.
            ExcelOperation.ImportToSingleSheetWithCover(file, "New", new List<Pilot> {P("G2", "C", "3", 9)});

            Assert.Equal("G1/A/1/5", Read(file, "S"));
            Assert.Equal("G2/C/3/9", Read(file, "New"));
        }

        [Fact]
        public void ExportSingleSheetWithCut_MovesSheetToDestAndBackup()
        {
            // S holds 300 rows and Keep is an empty second sheet.
            var file = Seed("S", Many(300));
            ExcelOperation.CreateTabel(file, "Keep", typeof(Pilot));
            string dest = FilePath("dest.xls"), backup = FilePath("backup.xls");

            // Cutting S copies it in full into both dest and backup, then removes it from the
            // source while Keep stays.
            ExcelOperation.ExportSingleSheetWithCut(file, "S", dest, backup);

            Assert.Equal(Show(Many(300)), Read(dest, "S"));
            Assert.Equal(Show(Many(300)), Read(backup, "S"));
            Assert.False(ExcelOperation.TableExits(file, "S"));
            Assert.True(ExcelOperation.TableExits(file, "Keep"));
            AssertNoStaleBytes(file);
        }

        [Fact]
        public void Export_RebuildsFileWithOnlyTheExportedSheet()
        {
            var file = Seed("Old", P("G9", "Z", "9"));

            // The old sheet is gone afterwards, so Export replaces the whole file with the one
            // sheet and its given headers.
            ExcelOperation.Export(file, "New", Headers.ToList(), new List<Pilot> {P("G1", "A", "1", 5), P("G1", "B", "2", 6)});

            Assert.False(ExcelOperation.TableExits(file, "Old"));
            Assert.Equal(Headers, ExcelOperation.GetFileHeaderNames(file, 0));
            Assert.Equal("G1/A/1/5 G1/B/2/6", Read(file, "New"));
        }

        [Fact]
        public void CreateFile_CreatesMissingFile_AndLeavesExistingOne()
        {
            var file = FilePath();
            ExcelOperation.CreateFile(file);
            Assert.True(File.Exists(file));
            Assert.False(ExcelOperation.TableExits(file, "S"));

            Seed("S", P("G1", "A", "1"));
            // CreateFile on an existing file keeps its sheets.
            ExcelOperation.CreateFile(file);

            Assert.True(ExcelOperation.TableExits(file, "S"));
        }

        [Fact]
        public void CreateTabel_WithHeaders_WritesHeaderRow()
        {
            var file = FilePath();
            ExcelOperation.CreateFile(file);

            ExcelOperation.CreateTabel(file, "S", new List<string> {"x", "y"});

            Assert.Equal(new[] {"x", "y"}, ExcelOperation.GetFileHeaderNames(file, 0));
        }

        [Fact]
        public void CreateTabel_WithType_UsesDescriptionsInSequenceOrder()
        {
            var file = FilePath();
            ExcelOperation.CreateFile(file);

            ExcelOperation.CreateTabel(file, "S", typeof(Pilot));

            Assert.Equal(Headers, ExcelOperation.GetFileHeaderNames(file, 0));
        }

        [Fact]
        public void AddFileData_AppendsNewRecord()
        {
            var file = Seed("S", P("G1", "A", "1", 5));

            // Same group and name with a new number is not a match on all Add keys, so the row is
            // appended and the result is empty.
            Assert.Equal("", ExcelOperation.AddFileData(file, "S", P("G1", "A", "2", 6)));

            Assert.Equal("G1/A/1/5 G1/A/2/6", Read(file, "S"));
        }

        [Fact]
        public void AddFileData_Duplicate_ReturnsMessageAndLeavesFileUnwritten()
        {
            var file = Seed("S", P("G1", "A", "1", 5));
            var before = File.ReadAllBytes(file);

            // Equal on all three Add keys, with only Score different, so the add is refused. The
            // bytes compare equal, so the file was not rewritten.
            var message = ExcelOperation.AddFileData(file, "S", P("G1", "A", "1", 99));

            // The message is trimmed before comparing, so surrounding whitespace does not matter.
            Assert.Equal("要添加数据已存在", message.Trim());
            Assert.Equal(before, File.ReadAllBytes(file));
        }

        [Fact]
        public void AppendFileRange_CreatesMissingFileAndSheet()
        {
            var file = FilePath();

            Assert.Equal("", ExcelOperation.AppendFileRange(file, "S", new List<Pilot> {P("G1", "A", "1", 5), P("G1", "B", "2", 6)}));

            Assert.Equal(Headers, ExcelOperation.GetFileHeaderNames(file, 0));
            Assert.Equal("G1/A/1/5 G1/B/2/6", Read(file, "S"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AppendFileRange_StopsAtDuplicate_KeepingEarlierRows(bool repeatsExisting)
        {
            var file = Seed("S", P("G1", "A", "1", 5));
            // The duplicate is always second: either a copy of the seeded row or a copy of the
            // first new row in the same batch.
            var repeated = repeatsExisting ? P("G1", "A", "1") : P("G2", "B", "2");

            var message = ExcelOperation.AppendFileRange(file, "S", new List<Pilot> {P("G2", "B", "2", 6), repeated, P("G3", "C", "3")});

            // The first new row is stored, the second is reported as row 2 after one imported row,
            // and the third is never written, so G3 is absent in both cases.
            Assert.Equal("已导入1行,第2行要添加数据已存在", message.Trim());
            Assert.Equal("G1/A/1/5 G2/B/2/6", Read(file, "S"));
        }

        [Fact]
        public void GetFileDatas_NullConditions_ReturnsAllRowsUnderHeaders()
        {
            var file = Seed("S", P("G1", "A", "1", 5), P("G2", "B", "2", 6));

            // Null conditions return every row, with columns named by the header texts.
            var table = ExcelOperation.GetFileDatas(file, "S", null);

            Assert.Equal(Headers, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] {"A", "B"}, table.Rows.Cast<DataRow>().Select(r => (string) r["姓名"]));
        }

        /// <summary>
        /// A quoted value with % matches by prefix here: 'B%' keeps B1 and B2 but not AB, while
        /// 'B1' matches exactly.
        /// </summary>
        [Theory]
        [InlineData("'B1'", "B1")]
        [InlineData("'B%'", "B1 B2")]
        public void GetFileDatas_FiltersByEqualsOrLike(string value, string expected)
        {
            var file = Seed("S", P("G1", "A", "1"), P("G1", "B1", "2"), P("G2", "B2", "3"), P("G2", "AB", "4"));

            var table = ExcelOperation.GetFileDatas(file, "S", new Dictionary<string, string> {{"姓名", value}});

            Assert.Equal(expected, string.Join(" ", table.Rows.Cast<DataRow>().Select(r => r["姓名"])));
        }

        [Fact]
        public void GetFileDatas_MissingSheet_ReturnsNull()
        {
            var file = Seed("S", P("G1", "A", "1"));

            // A missing sheet gives null here, whereas GetEntities throws.
            Assert.Null(ExcelOperation.GetFileDatas(file, "Nope", null));
        }

        [Fact]
        public void GetEntities_ByIndex_ReadsThatSheet()
        {
            var file = Seed("S", P("G1", "A", "1", 5));
            // AppendFileRange adds T as a second sheet, so index 1 reads T.
            ExcelOperation.AppendFileRange(file, "T", new List<Pilot> {P("G2", "B", "2", 6)});

            Assert.Equal("G2/B/2/6", Show(ExcelOperation.GetEntities<Pilot>(file, 1)));
        }

        [Fact]
        public void GetEntities_ByName_ReadsThatSheet()
        {
            var file = Seed("S", P("G1", "A", "1", 5));
            ExcelOperation.AppendFileRange(file, "T", new List<Pilot> {P("G2", "B", "2", 6)});

            Assert.Equal("G2/B/2/6", Read(file, "T"));
        }

        [Fact]
        public void GetEntities_MissingSheet_Throws()
        {
            var file = Seed("S", P("G1", "A", "1"));

            // By name, the error names the missing table. By index 3, past the file's two sheets,
            // any exception is accepted.
            Assert.Contains("不存在表", Assert.ThrowsAny<Exception>(() => ExcelOperation.GetEntities<Pilot>(file, "Nope")).Message);
            Assert.ThrowsAny<Exception>(() => ExcelOperation.GetEntities<Pilot>(file, 3));
        }

        [Fact]
        public void Update_RewritesOnlyRowsMatchingUpdateKeys()
        {
            var file = Seed("S", P("G1", "A", "1", 5), P("G1", "B", "2", 6), P("G1", "A", "3", 7), P("G2", "A", "4", 8));

            // The first and third rows, group G1 with name A, take the whole record, including No
            // 9 and Score 50. G1/B and G2/A keep their values.
            ExcelOperation.Update(file, "S", P("G1", "A", "9", 50));

            Assert.Equal("G1/A/9/50 G1/B/2/6 G1/A/9/50 G2/A/4/8", Read(file, "S"));
        }

        [Fact]
        public void GetFileHeaderNames_ReadsSheetAtIndex()
        {
            // S has only its header row, and the padded header of T at index 1 reads back trimmed.
            var file = Seed("S");
            ExcelOperation.CreateTabel(file, "T", new List<string> {" x ", "y"});

            Assert.Equal(new[] {"x", "y"}, ExcelOperation.GetFileHeaderNames(file, 1));
        }

        [Fact]
        public void Delete_RemovesAllMatchingRows_KeepingOthersInOrder()
        {
            var file = Seed("S", P("G1", "A", "1"), P("G2", "B", "2"), P("G1", "C", "3"), P("G3", "D", "4"), P("G1", "E", "5"));

            // Only Group is compared, so the given name and number do not matter and all three G1
            // rows go. The rest keep their order and P's default Score 0.
            ExcelOperation.Delete(file, "S", P("G1", "X", "0"));

            Assert.Equal("G2/B/2/0 G3/D/4/0", Read(file, "S"));
        }
    }
}
