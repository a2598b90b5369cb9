/*
 * Adds a round number to the base player record, with a ranking comparer and a duplicate comparer
 * for these records.
 */
using GtrCommonUtil.ControlsBinding;
using NPOIUtil;
using NPOIUtil.CustomAttributes;
using System.Collections.Generic;
using System.ComponentModel;

namespace ReconnaissanceAttackReferee.Models
{
    public class DetectPlayerInfo : PlayerInfo
    {
        private string isBest = "False";
        [Description("有效成绩")]
        [Sequence(No = 0)]
        public string IsBest { get => isBest; set => SetProperty(ref isBest, value); }

        /// <summary>
        /// MatchNumber carries the Update and Add conditions. Its Sequence 1 sorts ahead of the
        /// base columns, which start at 3.
        /// </summary>
        private int matchNumber;
        [Description("轮次")]
        [Sequence(No = 1)]
        [UpdateCondition, AddCondition]
        public int MatchNumber { get => matchNumber; set => SetProperty(ref matchNumber, value); }

    }

    public class DetectPlayerSortCompare : IComparer<DetectPlayerInfo>
    {
        /// <summary>
        /// 排名比较 
        /// 
        /// 优先级：侦察得分＞侦察用时
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public int Compare(DetectPlayerInfo left, DetectPlayerInfo right)
        {
            // Completed players rank by higher TotalScore, then lower DetectTime, and TotalTime is
            // never consulted here. Completed players come before uncompleted ones, and two
            // uncompleted ones compare equal.
            if (left.Status.Equals("已完成") && right.Status.Equals("已完成"))
            {
                var byScore = right.TotalScore.CompareTo(left.TotalScore);

                if (byScore == 0)
                    return left.DetectTime.CompareTo(right.DetectTime);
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

    public class DetectPlayerDistinctCompare : EqualityComparer<DetectPlayerInfo>
    {
        public override bool Equals(DetectPlayerInfo x, DetectPlayerInfo y)
        {
            // Records match when both No and Name match. MatchNumber is ignored, so different
            // rounds of one player count as equal.
            if (x.No.Equals(y.No) && x.Name.Equals(y.Name))
                return true;

            return false;
        }

        public override int GetHashCode(DetectPlayerInfo obj)
        {
            if (obj == null)
                return 0;

            var result = 0;
            // As in the other comparers, the hash comes from the type's PropertyInfo objects, not
            // from the record's values.
            var list = obj.GetType().GetProperties();

            foreach (var item in list)
            {
                result ^= item.GetHashCode();
            }

            return result;
        }
    }
}
