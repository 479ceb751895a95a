/*
 * Helpers that find, in another persistent state's effect set, the first behaviour part of the
 * same static type as the caller, optionally narrowed by a filter; the receiver itself is used
 * only to infer T.
 */
using System;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    public static class ISkillBehaviourPartExtensions
    {
        public static T FindSame<T>(this T part, IPersistentState state)
            where T : ISkillBehaviourPart
        {
            var found = state.EffectSet.FindFirstPart<T>();
            return found;
        }

        public static T FindSame<T>(this T part, IPersistentState state, Func<T, bool> filter)
            where T : ISkillBehaviourPart
        {
            var found = state.EffectSet.FindFirstPart<T>(filter);
            return found;
        }
    }
}
