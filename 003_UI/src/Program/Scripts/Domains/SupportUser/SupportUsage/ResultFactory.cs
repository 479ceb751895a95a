/*
 * Builds a support usage Result from its protobuf form. Each reward is converted in order through
 * RewardFactory.Make, and the selection count is copied as is.
 */
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Reward;
using UniRx;

namespace Program.Scripts.Domains.SupportUser.SupportUsage
{
    public class ResultFactory
    {
        public static Result Make(SupportUsageResult protobuf)
        {
            var rewards = protobuf.rewards.Select(RewardFactory.Make).ToList();

            return new Result(protobuf.count, rewards);
        }
    }
}
