/*
 * Row read from a player list, all strings, labelled by Description attributes and ordered by
 * Sequence 1 to 13. An equality comparer for removing duplicate rows goes with it. That comparer
 * treats two rows as one player when they share Match, Events, Group_Type, No and Name.
 */
using GtrCommonUtil.ControlsBinding;
using NPOIUtil;
using NPOIUtil.CustomAttributes;
using System.Collections.Generic;
using System.ComponentModel;

namespace ReconnaissanceAttackReferee.Models
{
    public class ImportPlayerInfo : BindableBase
    {
        /// <summary>
        /// SysSeq defaults to "0" and every other field to empty, so an imported row keeps these
        /// values for any column it did not supply.
        /// </summary>
        private string sysSeq = "0";
        [Description("序号")]
        [Sequence(No = 1)]
        public string SysSeq { get => sysSeq; set => SetProperty(ref sysSeq, value); }

        private string match = "";
        [Description("赛事")]
        [Sequence(No = 2)]
        public string Match { get => match; set => SetProperty(ref match, value); }

        private string events = "";
        [Description("赛项")]
        [Sequence(No = 3)]
        public string Events { get => events; set => SetProperty(ref events, value); }

        private string delegation = "";
        [Description("代表队名称")]
        [Sequence(No = 4)]
        public string Delegation { get => delegation; set => SetProperty(ref delegation, value); }

        private string team = "";
        [Description("队伍名称")]
        [Sequence(No = 5)]
        public string Team { get => team; set => SetProperty(ref team, value); }

        private string group_Type = "";
        [Description("组别")]
        [Sequence(No = 6)]
        public string Group_Type { get => group_Type; set => SetProperty(ref group_Type, value); }

        private string name = string.Empty;
        [Description("选手")]
        [Sequence(No = 7)]
        public string Name { get => name; set => SetProperty(ref name, value); }

        private string team_Leader = "";
        [Description("领队")]
        [Sequence(No = 8)]
        public string Team_Leader { get => team_Leader; set => SetProperty(ref team_Leader, value); }

        /// <summary>
        /// Status starts empty here, unlike PlayerInfo, whose default "未完成" is what the comparers
        /// treat as not completed.
        /// </summary>
        private string status = "";
        [Description("比赛状态")]
        [Sequence(No = 9)]
        public string Status { get => status; set => SetProperty(ref status, value); }

        private string no = string.Empty;
        [Description("选手编号")]
        [Sequence(No = 10)]
        public string No { get => no; set => SetProperty(ref no, value); }

        private string organization = string.Empty;
        [Description("选手单位")]
        [Sequence(No = 11)]
        public string Organization { get => organization; set => SetProperty(ref organization, value); }

        private string teacher = string.Empty;
        [Description("指导老师")]
        [Sequence(No = 12)]
        public string Teacher { get => teacher; set => SetProperty(ref teacher, value); }
        private string leader_Phone = string.Empty;

        [Description("主领队电话")]
        [Sequence(No = 13)]
        public string Leader_Phone { get => leader_Phone; set => SetProperty(ref leader_Phone, value); }

    }

    public class ImportPlayerDistinctCompare : EqualityComparer<ImportPlayerInfo>
    {
        public override bool Equals(ImportPlayerInfo x, ImportPlayerInfo y)
        {
            // The reference test covers the same instance and also two nulls. Otherwise string ==
            // compares by value, so rows that differ only in Team, Organization, Teacher or the
            // other fields still count as duplicates.
            if (x == y
                || (x.Match == y.Match
                && x.Events == y.Events
                && x.Group_Type == y.Group_Type
                && x.No == y.No
                && x.Name == y.Name))
                return true;

            return false;
        }

        public override int GetHashCode(ImportPlayerInfo obj)
        {
            if (obj == null)
                return 0;

            var result = 0;
            // The hash uses the type's PropertyInfo objects, not the five key values, so it does
            // not change with Match, No or Name.
            var list = obj.GetType().GetProperties();

            foreach (var item in list)
            {
                result ^= item.GetHashCode();
            }

            return result;
        }
    }
}
