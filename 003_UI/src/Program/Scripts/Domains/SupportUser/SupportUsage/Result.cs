/*
 * Summarises support usage: how many times the user was selected and the rewards that brought.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Reward;
using UniRx;

namespace Program.Scripts.Domains.SupportUser.SupportUsage
{
    public class Result
    {
        public int SelectedCount;
        public List<IReward> Rewards;

        public Result(int selectedCount, List<IReward> rewards)
        {
            SelectedCount = selectedCount;
            Rewards = rewards;
        }

        public bool IsEmpty()
        {
            // Empty when the user was never selected or the reward amounts sum to less than 1; for
            // example, count 2 with two rewards of amount 0 counts as empty.
            return SelectedCount < 1 || Rewards.Sum(reward => reward.Amount) < 1;
        }

        public int GetRewardAmount()
        {
            // Returns only the first reward's amount; an empty list yields 0.
            if (Rewards.Count < 1) return 0;
            return Rewards.First().Amount;
        }

        /// <summary>
        /// Zeroing the count makes IsEmpty return true afterwards, while Rewards is kept.
        /// </summary>
        public void Flush()
        {
            SelectedCount = 0;
        }
    }
}
