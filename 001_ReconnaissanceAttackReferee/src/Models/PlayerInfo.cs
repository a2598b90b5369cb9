/*
 * Base player record: identity fields from the player list, scores, times and a completion status.
 * Its Sequence numbers run 3 to 10 for results and 13 to 25 for identity, leaving gaps at 0 to 2
 * and 11 to 12. The derived classes use 0, 1, 11 and 12. The Update, Delete, Add and Modify
 * condition attributes sit only on Group_Type, Name and No here.
 */
using System.ComponentModel;
using GtrCommonUtil.ControlsBinding;
using NPOIUtil;
using NPOIUtil.CustomAttributes;

namespace ReconnaissanceAttackReferee.Models
{
    public class PlayerInfo : BindableBase
    {
        private string randomTargets = string.Empty;
        [Description("随机目标")]
        [Sequence(No = 3)]
        public string RandomTargets { get => randomTargets; set => SetProperty(ref randomTargets, value); }

        private string foundTargets = string.Empty;
        [Description("侦察到目标")]
        [Sequence(No = 4)]
        public string FoundTargets { get => foundTargets; set => SetProperty(ref foundTargets, value); }

        private int detectScore;
        [Description("侦察得分")]
        [Sequence(No = 5)]
        public int DetectScore { get => detectScore; set => SetProperty(ref detectScore, value); }

        /// <summary>
        /// DetectTime is the last tie-breaker in both ranking comparers, lower first. Being
        /// decimal, times such as 118.0 and 118.05 compare exactly.
        /// </summary>
        private decimal detectTime;
        [Description("侦察用时")]
        [Sequence(No = 6)]
        public decimal DetectTime { get => detectTime; set => SetProperty(ref detectTime, value); }

        private int landScore;
        [Description("降落得分")]
        [Sequence(No = 7)]
        public int LandScore { get => landScore; set => SetProperty(ref landScore, value); }


        /// <summary>
        /// ViolationScore is text, while every other score in this record is an int.
        /// </summary>
        private string violationScore = string.Empty;
        [Description("扣分项")]
        [Sequence(No = 8)]
        public string ViolationScore { get => violationScore; set => SetProperty(ref violationScore, value); }


        /// <summary>
        /// TotalScore is the first ranking key in both comparers, with the higher score first.
        /// </summary>
        private int totalScore;
        [Description("总得分")]
        [Sequence(No = 9)]
        public int TotalScore { get => totalScore; set => SetProperty(ref totalScore, value); }

        /// <summary>
        /// TotalTime is the second ranking key only in the attack-stage comparer, with the lower
        /// time first.
        /// </summary>
        private decimal totalTime;

        [Description("总用时")]
        [Sequence(No = 10)]
        public decimal TotalTime { get => totalTime; set => SetProperty(ref totalTime, value); }

        /// <summary>
        /// SysSeq is kept as text with default "0".
        /// </summary>
        private string sysSeq = "0";
        [Description("序号")]
        [Sequence(No = 13)]
        public string SysSeq { get => sysSeq; set => SetProperty(ref sysSeq, value); }

        private string match = "";
        [Description("赛事")]
        [Sequence(No = 14)]
        public string Match { get => match; set => SetProperty(ref match, value); }

        private string events = "";
        [Description("赛项")]
        [Sequence(No = 15)]
        public string Events { get => events; set => SetProperty(ref events, value); }

        private string delegation = "";
        [Description("代表队名称")]
        [Sequence(No = 16)]
        public string Delegation { get => delegation; set => SetProperty(ref delegation, value); }

        private string team = "";
        [Description("队伍名称")]
        [Sequence(No = 17)]
        public string Team { get => team; set => SetProperty(ref team, value); }

        /// <summary>
        /// Group_Type carries the Update, Delete and Add conditions but not Modify, which only Name
        /// and No carry.
        /// </summary>
        private string group_Type = "";
        [Description("组别")]
        [Sequence(No = 18)]
        [UpdateCondition, DeleteCondition, AddCondition]
        public string Group_Type { get => group_Type; set => SetProperty(ref group_Type, value); }

        private string name = string.Empty;
        [Description("选手")]
        [Sequence(No = 19)]
        [UpdateCondition, DeleteCondition, AddCondition, ModifyCondition]
        public string Name { get => name; set => SetProperty(ref name, value); }

        private string team_Leader = "";
        [Description("领队")]
        [Sequence(No = 20)]
        public string Team_Leader { get => team_Leader; set => SetProperty(ref team_Leader, value); }

        /// <summary>
        /// The comparers test Status against "已完成", so a new record with this default ranks behind
        /// every completed one.
        /// </summary>
        private string status = "未完成";
        [Description("比赛状态")]
        [Sequence(No = 21)]
        public string Status { get => status; set => SetProperty(ref status, value); }

        private string no = string.Empty;
        [Description("选手编号")]
        [Sequence(No = 22)]
        [UpdateCondition, DeleteCondition, AddCondition, ModifyCondition]
        public string No { get => no; set => SetProperty(ref no, value); }

        private string organization = string.Empty;
        [Description("选手单位")]
        [Sequence(No = 23)]
        public string Organization { get => organization; set => SetProperty(ref organization, value);}

        private string teacher = string.Empty;
        [Description("指导老师")]
        [Sequence(No = 24)]
        public string Teacher { get => teacher; set => SetProperty(ref teacher, value);}
        private string leader_Phone = string.Empty;

        [Description("主领队电话")]
        [Sequence(No = 25)]
        public string Leader_Phone { get => leader_Phone; set => SetProperty(ref leader_Phone, value); }
    }
}
