/*
 * Flat, all-string row holding a player's final result: ranking, award, certificate number and
 * three dimension fields. Each column is labelled by a Description attribute and ordered by
 * Sequence 1 to 19 with no gaps. Unlike PlayerInfo it has no match, event, team or group fields
 * and no condition attributes, and no comparer is defined for it.
 */
using GtrCommonUtil.ControlsBinding;
using NPOIUtil;
using System.ComponentModel;

namespace ReconnaissanceAttackReferee.Models
{
    public class ExportPlayerInfo : BindableBase
    {
        /// <summary>
        /// SysSeq starts as the text "0", while every other field starts empty.
        /// </summary>
        private string sysSeq = "0";
        [Description("序号")]
        [Sequence(No = 1)]
        public string SysSeq { get => sysSeq; set => SetProperty(ref sysSeq, value);}

        private string delegation = "";
        [Description("代表队名称")]
        [Sequence(No = 2)]
        public string Delegation { get => delegation; set => SetProperty(ref delegation, value); }

        private string organization = string.Empty;
        [Description("选手单位")]
        [Sequence(No = 3)]
        public string Organization { get => organization; set => SetProperty(ref organization, value); }

        private string name = string.Empty;
        [Description("选手")]
        [Sequence(No = 4)]
        public string Name { get => name; set => SetProperty(ref name, value); }

        private string no = string.Empty;
        [Description("选手编号")]
        [Sequence(No = 5)]
        public string No { get => no; set => SetProperty(ref no, value); }

        /// <summary>
        /// The three dimension columns are plain text, and nothing in this class computes or checks
        /// them.
        /// </summary>
        private string dimension1 = string.Empty;
        [Description("维度一")]
        [Sequence(No = 6)]
        public string Dimension1 { get => dimension1; set => SetProperty(ref dimension1, value);}

        private string dimension2 = string.Empty;
        [Description("维度二")]
        [Sequence(No = 7)]
        public string Dimension2 { get => dimension2; set => SetProperty(ref dimension2, value); }

        private string dimension3 = string.Empty;
        [Description("维度三")]
        [Sequence(No = 8)]
        public string Dimension3 { get => dimension3; set => SetProperty(ref dimension3, value); }


        private string ranking = string.Empty;
        [Description("名次")]
        [Sequence(No = 9)]
        public string Ranking { get => ranking; set => SetProperty(ref ranking, value); }

        private string awards = string.Empty;
        [Description("奖等")]
        [Sequence(No = 10)]
        public string Awards { get => awards; set => SetProperty(ref awards, value); }

        private string certificateNo = string.Empty;
        [Description("证书编号")]
        [Sequence(No = 11)]
        public string CertificateNo { get => certificateNo; set => SetProperty(ref certificateNo, value); }

        private string teacher = string.Empty;
        [Description("指导老师")]
        [Sequence(No = 12)]
        public string Teacher { get => teacher; set => SetProperty(ref teacher, value); }

        /// <summary>
        /// Status defaults to empty here, whereas PlayerInfo defaults to "未完成", so a caller copying
        /// rows must set it explicitly.
        /// </summary>
        private string status = "";
        [Description("比赛状态")]
        [Sequence(No = 13)]
        public string Status { get => status; set => SetProperty(ref status, value); }

        private string lots = "";
        [Description("抽签结果")]
        [Sequence(No = 14)]
        public string Lots { get => lots; set => SetProperty(ref lots, value); }

        private string remark = "";
        [Description("备注")]
        [Sequence(No = 15)]
        public string Remark { get => remark; set => SetProperty(ref remark, value); }

        private string errMsg = "";
        [Description("错误信息")]
        [Sequence(No = 16)]
        public string ErrMsg { get => errMsg; set => SetProperty(ref errMsg, value); }

        /// <summary>
        /// Leader_Name exists only in this export row among these models, so the other records have
        /// no field to fill it from.
        /// </summary>
        private string leader_Phone = string.Empty;
        [Description("主领队电话")]
        [Sequence(No = 17)]
        public string Leader_Phone { get => leader_Phone; set => SetProperty(ref leader_Phone, value); }

        private string leader_Name = string.Empty;
        [Description("主领队姓名")]
        [Sequence(No = 18)]
        public string Leader_Name { get => leader_Name; set => SetProperty(ref leader_Name, value); }

        /// <summary>
        /// Take_Time is text, while PlayerInfo keeps its times as decimal, so any conversion or
        /// formatting happens wherever rows are filled.
        /// </summary>
        private string take_Time = string.Empty;

        [Description("用时")]
        [Sequence(No = 19)]
        public string Take_Time { get => take_Time; set => SetProperty(ref take_Time, value); }
    }
}
