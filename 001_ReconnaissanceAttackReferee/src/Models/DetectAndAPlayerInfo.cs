/*
 * Extends the player record with a round number and attack results, and supplies a ranking
 * comparer and a duplicate comparer for these records. The ranking comparer reads Status,
 * TotalScore, TotalTime and DetectTime from the base class. The duplicate comparer matches on No
 * and Name only.
 */
using GtrCommonUtil.ControlsBinding;
using NPOIUtil;
using NPOIUtil.CustomAttributes;
using System.Collections.Generic;
using System.ComponentModel;

namespace ReconnaissanceAttackReferee.Models
{
    public class DetectAndAPlayerInfo : PlayerInfo
    {
        /// <summary>
        /// IsBest holds the text "False" by default, not a bool.
        /// </summary>
        private string isBest = "False";
        /// <summary>
        /// Sequence 0 and 1 sort ahead of the base class's lowest Sequence, 3. AttackTargets and
        /// AttackScore, at 11 and 12, fall between the base class's TotalTime (10) and SysSeq (13).
        /// </summary>
        [Description("有效成绩")]
        [Sequence(No = 0)]
        public string IsBest { get => isBest; set => SetProperty(ref isBest, value); }

        private int matchNumber;
        /// <summary>
        /// MatchNumber is the only property here carrying the Update and Add conditions, alongside
        /// Group_Type, Name and No in the base class.
        /// </summary>
        [Description("轮次")]
        [Sequence(No = 1)]
        [UpdateCondition, AddCondition]
        public int MatchNumber { get => matchNumber; set => SetProperty(ref matchNumber, value); }

        private string attackTargets = string.Empty;
        [Description("打击到目标")]
        [Sequence(No = 11)]
        public string AttackTargets { get => attackTargets; set => SetProperty(ref attackTargets, value); }

        private int attackScore;
        [Description("打击得分")]
        [Sequence(No = 12)]
        public int AttackScore { get => attackScore; set => SetProperty(ref attackScore, value); }

    }

    public class DetectAndAPlayerSortCompare : IComparer<DetectAndAPlayerInfo>
    {
        /// <summary>
        /// 排名比较
        /// 
        /// 优先级：总得分＞累计用时＞侦察阶段用时
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public int Compare(DetectAndAPlayerInfo left, DetectAndAPlayerInfo right)
        {
            // Two completed players rank by higher TotalScore, then lower TotalTime, then lower
            // DetectTime. For example, with both at 80 points and total times 120.5 and 118.0, the
            // 118.0 player sorts first. A completed player always precedes an uncompleted one, and
            // two uncompleted players compare equal.
            if (left.Status.Equals("已完成") && right.Status.Equals("已完成"))
            {
                var byScore = right.TotalScore.CompareTo(left.TotalScore);

                if (byScore == 0)
                {
                    var byTotalTime = left.TotalTime.CompareTo(right.TotalTime);

                    if (byTotalTime == 0)
                    {
                        return left.DetectTime.CompareTo(right.DetectTime);
                    }
                    else
                    {
                        return byTotalTime;
                    }
                }
                else
                    return byScore;
            }
            else if (left.Status.Equals("已完成") && !right.Status.Equals("已完成"))
                return -1;

            else if (!left.Status.Equals("已完成") && right.Status.Equals("已完成"))
                return 1;

            return 0;
        }
    }

    public class DetectAndAPlayerDistinctCompare : EqualityComparer<DetectAndAPlayerInfo>
    {
        public override bool Equals(DetectAndAPlayerInfo x, DetectAndAPlayerInfo y)
        {
            if (x.No.Equals(y.No) && x.Name.Equals(y.Name))
                return true;

            return false;
        }

        public override int GetHashCode(DetectAndAPlayerInfo obj)
        {
            if (obj == null)
                return 0;

            var result = 0;
            // The hash is built from the type's PropertyInfo objects rather than from any property
            // value, so it does not vary with No or Name, and Equals does the actual matching.
            var list = obj.GetType().GetProperties();

            foreach (var item in list)
            {
                result ^= item.GetHashCode();
            }

            return result;
        }
    }
}
