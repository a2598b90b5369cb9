/*
 * Collects in one static class the file paths, worksheet names, import keywords, column header
 * lists and fixed target coordinates that the referee program shares. Each path property builds
 * its value again on every read by joining AppDomain.CurrentDomain.BaseDirectory with a relative
 * part written with backslashes, so the files are looked for beside the running program. The
 * header lists keep the player columns in one fixed order, and the two scoring tables put their
 * result columns in front of that same player block. The two target-position dictionaries hold the
 * same sixteen named points, A1 to A4, B1 to B6 and C1 to C6.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ReconnaissanceAttackReferee.Models
{
    /// <summary>
    /// Holds only static members, so it is used through the type name and is never instantiated.
    /// </summary>
    public class ConstInfo
    {
        /// <summary>
        /// 侦察目标
        /// </summary>
        public static string TargetsFileName
        {
            get
            {
                // BaseDirectory normally ends with a path separator, which is why the file name is
                // appended straight on with no separator of its own.
                return AppDomain.CurrentDomain.BaseDirectory + "GtrControls.Targets.dll";
            }
        }
        /// <summary>
        /// 选手信息(侦察)
        /// </summary>
        public static string PlayersFileNameR
        {
            get
            {
                // Roster for reconnaissance-only matches; PlayersFileNameRA below is the
                // counterpart for reconnaissance-and-strike matches, under the same DB folder.
                return AppDomain.CurrentDomain.BaseDirectory + "DB\\R.xls";
            }
        }
        /// <summary>
        /// 选手信息（察打）
        /// </summary>
        public static string PlayersFileNameRA
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory + "DB\\RandA.xls";
            }
        }
        /// <summary>
        /// Holds the violation items; ViolationFileSheetNameR and ViolationFileSheetNameRandA below
        /// choose the worksheet inside it for each match mode.
        /// </summary>
        public static string ViolationFileName
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory + "GtrControls.Violation.dll";
            }
        }
        /// <summary>
        /// GtrControls.Violation.dll 中 sheet名称
        /// </summary>
        public static string ViolationFileSheetNameR
        {
            get
            {
                return "侦察模式";
            }
        }
        /// <summary>
        /// GtrControls.Violation.dll 中 sheet名称
        /// </summary>
        public static string ViolationFileSheetNameRandA
        {
            get
            {
                return "察打模式";
            }
        }

        public static string BackUpFileNameR
        {
            get
            {
                // The name is R followed by the fourteen-digit yyyyMMddHHmmss stamp taken at the
                // moment of the read, so two reads in the same second give the same path and a
                // later read gives a new one; read it once when one backup needs one name.
                return AppDomain.CurrentDomain.BaseDirectory + "Backup\\R" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            }
        }

        public static string BackUpFileNameRA
        {
            get
            {
                // Same scheme as BackUpFileNameR with the prefix RA, so backups of both modes
                // share the Backup folder and sort by time within each prefix.
                return AppDomain.CurrentDomain.BaseDirectory + "Backup\\RA" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            }
        }

        /// <summary>
        /// 备份文件夹路径
        /// </summary>
        public static string BackUpPath
        {
            get
            {
                // Ends with a backslash so a file name can be appended directly; it is the folder
                // the two backup-file properties write into.
                return AppDomain.CurrentDomain.BaseDirectory + "Backup\\";
            }
        }

        /// <summary>
        /// Log文件夹路径
        /// </summary>
        public static string LogFilePath
        {
            get
            {
                // Also ends with a backslash, ready for a log file name to be appended.
                return AppDomain.CurrentDomain.BaseDirectory + "Logs\\";
            }
        }
        /// <summary>
        /// 侦察目标
        /// </summary>
        public const string DetectTargetsSheet = "侦察目标";
        /// <summary>
        /// 察打目标
        /// </summary>
        public const string DetectAndATargetsSheet = "察打目标";
        /// <summary>
        /// 导入关键词，标识表头行
        /// </summary>
        public const string PlayerKeyWords = "队员";
        /// <summary>
        /// 导入关键词，标识表头行
        /// </summary>
        public const string MatchKeyWords = "任务";
        /// <summary>
        /// 导入关键词，标识表头行
        /// </summary>
        public const string StateKeyWords = "成";
        /// <summary>
        /// 导入关键词，标识表头行
        /// </summary>
        public const string ScoreKeyWords = "得分";
        /// <summary>
        /// 导入关键词，标识表头行
        /// </summary>
        public const string TimeKeyWords = "时间";
        /// <summary>
        /// 选手基础参数
        /// 也用作数据表头索引
        /// </summary>
        public static List<string> ImportHeaders = new List<string>()
        {
            "序号",
            "赛事",
            "赛项",
            "代表队名称",
            "队伍名称",
            "组别",
            "选手",
            "领队",
            "比赛状态",
            "选手编号",
            "选手单位",
            "指导老师",
            "主领队电话"
        };

        /// <summary>
        /// Nineteen output columns from 序号 to 用时; it keeps only some of the ImportHeaders player
        /// fields, in a different order, and adds ranking, award, certificate and timing columns.
        /// </summary>
        public static List<string> ExportHeaders = new List<string>()
        {
            "序号",
            "代表队名称",
            "选手单位",
            "选手",
            "选手编号",
            "维度一",
            "维度二",
            "维度三",
            "名次",
            "奖等",
            "证书编号",
            "指导老师",
            "比赛状态",
            "抽签结果",
            "备注",
            "错误信息",
            "主领队电话",
            "主领队姓名",
            "用时"
        };

        /// <summary>
        /// The first ten entries are per-round result columns and the last thirteen repeat
        /// ImportHeaders in the same order, so a player column sits at its ImportHeaders index plus
        /// ten, e.g. 选手 at 6 there is at 16 here.
        /// </summary>
        public static List<string> DetectTableHeaders = new List<string>()
        {
            "有效成绩",
            "轮次",
            "随机目标",
            "侦察到目标",
            "侦察得分",
            "侦察用时",
            "降落得分",
            "扣分项",
            "总得分",
            "总用时",
            "序号",
            "赛事",
            "赛项",
            "代表队名称",
            "队伍名称",
            "组别",
            "选手",
            "领队",
            "比赛状态",
            "选手编号",
            "选手单位",
            "指导老师",
            "主领队电话"
        };

        /// <summary>
        /// Same as DetectTableHeaders with 打击到目标 and 打击得分 inserted after 总用时, so the player block
        /// starts two places later: 选手 at ImportHeaders index 6 is at 18 here.
        /// </summary>
        public static List<string> DetectAndATableHeaders = new List<string>()
        {
            "有效成绩",
            "轮次",
            "随机目标",
            "侦察到目标",
            "侦察得分",
            "侦察用时",
            "降落得分",
            "扣分项",
            "总得分",
            "总用时",
            "打击到目标",
            "打击得分",
            "序号",
            "赛事",
            "赛项",
            "代表队名称",
            "队伍名称",
            "组别",
            "选手",
            "领队",
            "比赛状态",
            "选手编号",
            "选手单位",
            "指导老师",
            "主领队电话"
        };

        /// <summary>
        /// 固定目标点位（带察打）
        /// </summary>
        public static readonly Dictionary<string, Point> TargetPosRandA = new Dictionary<string, Point>() // 委会要求的固定点位
        {
            {"A1",new Point(1794, 383)},
            {"A2",new Point(1794, 232)},
            {"A3",new Point(1643, 155)},
            {"A4",new Point(1643, 307)},

            {"B1",new Point(1492, 383)},
            {"B2",new Point(1492, 232)},
            {"B3",new Point(1342, 155)},
            {"B4",new Point(1342, 307)},
            {"B5",new Point(1191, 383)},
            {"B6",new Point(1191, 232)},

            {"C1",new Point(1040, 307)},
            {"C2",new Point(1040, 155)},
            {"C3",new Point(889, 232)},
            {"C4",new Point(889, 383)},
            {"C5",new Point(738, 155)},
            {"C6",new Point(738, 307)}
        };

        /// <summary>
        /// 固定目标点位
        /// </summary>
        public static readonly Dictionary<string, Point> TargetPosR = new Dictionary<string, Point>() // 委会要求的固定点位
        {
            {"A1",new Point(1794, 383)},
            {"A2",new Point(1794, 232)},
            {"A3",new Point(1643, 155)},
            {"A4",new Point(1643, 307)},

            {"B1",new Point(1492, 383)},
            {"B2",new Point(1492, 232)},
            {"B3",new Point(1342, 155)},
            {"B4",new Point(1342, 307)},
            {"B5",new Point(1191, 383)},
            {"B6",new Point(1191, 232)},

            {"C1",new Point(1040, 307)},
            {"C2",new Point(1040, 155)},
            {"C3",new Point(889, 232)},
            {"C4",new Point(889, 383)},
            {"C5",new Point(738, 155)},
            {"C6",new Point(738, 307)}
        };
    }
}
