/*
 * Holds one violation rule as bindable properties: its name, a longer description and its score.
 * They are numbered 0 to 2 by Sequence and each is set through BindableBase.SetProperty.
 */
using GtrCommonUtil.ControlsBinding;
using NPOIUtil;
using System.ComponentModel;

namespace ReconnaissanceAttackReferee.Models
{
    public class ViolationSetting : BindableBase
    {
        private string violationName = string.Empty;

        [Description("违规项"),Sequence(No=0)]
        public string ViolationName { get { return violationName; } set { SetProperty(ref violationName, value); } }

        private string violationDescription = string.Empty;

        [Description("违规项详细描述"), Sequence(No = 1)]
        public string ViolationDescription
        {
            get { return violationDescription; }
            set { SetProperty(ref violationDescription, value); }
        }

        /// <summary>
        /// Stored as an int, so a GtrCustomTextBoxCell bound to it writes the parsed Int32 straight
        /// back.
        /// </summary>
        private int violationScore ;

        [Description("违规项分值"),Sequence(No=2)]
        public int ViolationScore { get { return violationScore; } set { SetProperty(ref violationScore, value); } }
    }

}
