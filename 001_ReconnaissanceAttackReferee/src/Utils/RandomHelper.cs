/*
 * Draws a requested number of target IDs from the targets marked as random sources, spreading the
 * picks over groups of equal detect score, attack score and region. Each pass takes at most one
 * random target from each group, and passes repeat until enough IDs are collected.
 */
using ReconnaissanceAttackReferee.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReconnaissanceAttackReferee.Utils
{
    public class RandomHelper
    {
        /// <summary>
        /// 按分组从可抽取目标中随机抽取目标
        /// </summary>
        /// <param name="randomNum"></param>
        /// <param name="targetsSettings"></param>
        /// <returns></returns>
        public List<int> Lottery(int randomNum, List<TargetsSetting> targetsSettings)
        {
            List<int> returnData = new List<int>();
            var tempSource = targetsSettings.Where(target => target.IsRandomSource == 1);
            // Throws when fewer marked targets exist than requested; a randomNum of zero returns
            // an empty list.
            if (tempSource.Count() < randomNum)
            {
                throw new Exception("抽取数不能大于可抽取目标数");
            }

            int groupIndex, numIndex;
            while (returnData.Count < randomNum)
            {
                // tempSource is a deferred query over targetsSettings, so regrouping on each pass
                // leaves out targets removed earlier; e.g. 3 wanted from groups of 2 and 1: pass
                // one takes one from each group, pass two takes the one left.
                List<IGrouping<(int DetectScore, int AttackScore, string RegionName), TargetsSetting>> lottedList = tempSource.GroupBy(target => (target.DetectScore, target.AttackScore, target.RegionName)).ToList();
                while (lottedList.Count > 0)
                {
                    groupIndex = new Random(Guid.NewGuid().GetHashCode()).Next(0, lottedList.Count);
                    var group = lottedList[groupIndex];
                    numIndex = new Random(Guid.NewGuid().GetHashCode()).Next(0, group.Count());
                    // The ID string must parse as an integer, otherwise int.Parse throws.
                    int realTargetID = int.Parse(group.ElementAt(numIndex).ID);
                    returnData.Add(realTargetID);

                    if (returnData.Count == randomNum)
                    {
                        break;
                    }
                    else
                    {
                        // The pick is removed from the caller's list as well, which is how later
                        // passes skip it; the final pick is returned without being removed.
                        targetsSettings.Remove(group.ElementAt(numIndex));
                        lottedList.RemoveAt(groupIndex);
                    }
                }
            }
            return returnData;
        }
    }
}
