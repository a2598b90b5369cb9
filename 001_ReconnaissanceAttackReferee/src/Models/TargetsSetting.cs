/*
 * Holds one target's settings as bindable properties: TargetName, ID, DetectScore, AttackScore,
 * IsRandomSource and RegionName. Every setter goes through BindableBase.SetProperty, and each
 * property carries a Description text and a Sequence number from 0 to 5.
 */
using GtrCommonUtil.ControlsBinding;
using NPOIUtil;
using NPOIUtil.CustomAttributes;

namespace ReconnaissanceAttackReferee.Models
{
    public class TargetsSetting : BindableBase
    {
        private string targetName = string.Empty;

       [System.ComponentModel.Description("目标名称"),Sequence(No=0)]
        public string TargetName { get { return targetName; } set { SetProperty(ref targetName, value); } }

        
        private string id = string.Empty;

        /// <summary>
        /// ID is the only property here marked AddCondition.
        /// </summary>
        [System.ComponentModel.Description("目标编号"), Sequence(No = 1), AddCondition]
        public string ID { get { return id; } set { SetProperty(ref id, value); } }


        private int detectScore;

        [System.ComponentModel.Description("侦察得分"), Sequence(No = 2)]
        public int DetectScore { get { return detectScore; } set { SetProperty(ref detectScore, value); } }


        private int attackScore;

        [System.ComponentModel.Description("打击得分"), Sequence(No = 3)]
        public int AttackScore { get { return attackScore; } set { SetProperty(ref attackScore, value); } }

        /// <summary>
        /// Stored as an int, not a bool. A GtrCheckBoxCell bound to it shows checked only for 1 and
        /// writes back 1 or 0.
        /// </summary>
        private int isRandomSource;
        [System.ComponentModel.Description("是否参与随机"), Sequence(No = 4)]
        public int IsRandomSource { get { return isRandomSource; } set { SetProperty(ref isRandomSource, value); } }

        
        private string regionName = "L";
        [System.ComponentModel.Description("所在区域"), Sequence(No = 5)]
        public string RegionName { get { return regionName; } set { SetProperty(ref regionName, value); } }



    }
}
