/*
 * Builds a fresh workbook at the first argument's path or a temp .xls and creates a 名单 sheet whose
 * columns come from Pilot's attributes. It then appends a list, adds single rows (one repeating No
 * 001), updates a row matched on No, reads headers and entities back, and runs a filtered query,
 * printing each result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using NPOIUtil;
using NPOIUtil.CustomAttributes;

namespace NPOIUtil.Example
{
    /// <summary>
    /// A small record: Sequence gives the column, Description the header text.
    /// </summary>
    public class Pilot
    {
        [Description("编号"), Sequence(No = 0), UpdateCondition, AddCondition]
        public string No { get; set; }

        [Description("姓名"), Sequence(No = 1)]
        public string Name { get; set; }

        [Description("得分"), Sequence(No = 2)]
        public int Score { get; set; }
    }

    internal static class Program
    {
        private static void Main(string[] args)
        {
            var fileName = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "pilots.xls");
            // File.Delete does not throw when the file is absent, so each run starts from a new
            // file.
            File.Delete(fileName);
            ExcelOperation.CreateFile(fileName);
            ExcelOperation.CreateTabel(fileName, "名单", typeof(Pilot));

            ExcelOperation.AppendFromList(fileName, "名单", new List<Pilot>
            {
                new Pilot {No = "001", Name = "张三", Score = 80},
                new Pilot {No = "002", Name = "李四", Score = 95}
            });
            Console.WriteLine("added 王五: " + Show(ExcelOperation.AddFileData(fileName, "名单",
                new Pilot {No = "003", Name = "王五", Score = 70})));
            Console.WriteLine("added 张三 again: " + Show(ExcelOperation.AddFileData(fileName, "名单",
                new Pilot {No = "001", Name = "张三", Score = 10})));

            // Only No carries UpdateCondition, so this rewrites the row with No "002", setting
            // 李四's score to 100.
            ExcelOperation.Update(fileName, "名单", new Pilot {No = "002", Name = "李四", Score = 100});

            Console.WriteLine("headers: " + string.Join(", ", ExcelOperation.GetFileHeaderNames(fileName, 0)));
            foreach (var pilot in ExcelOperation.GetEntities<Pilot>(fileName, "名单"))
                Console.WriteLine($"  {pilot.No} {pilot.Name} {pilot.Score}");

            var found = ExcelOperation.GetFileDatas(fileName, "名单", new Dictionary<string, string> {{"姓名", "'李%'"}});
            foreach (DataRow row in found.Rows)
                Console.WriteLine($"姓名 like '李%': {row["编号"]} {row["姓名"]} {row["得分"]}");
            Console.WriteLine("written to " + fileName);
        }

        private static string Show(string message)
        {
            // An empty result is shown as "ok"; any other message is trimmed.
            return string.IsNullOrEmpty(message) ? "ok" : message.Trim();
        }
    }
}
