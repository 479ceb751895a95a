/*
 * Expirator counterparts of the behaviour part FindSame helpers: each returns the first expirator
 * of type T in the given state's effect set, optionally filtered, and the receiver only fixes T.
 */
using System;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    public static class IPersistentStateExpiratorExtensions
    {
        public static T FindSame<T>(this T part, IPersistentState state)
            where T : IPersistentStateExpirator => state.EffectSet.FindFirstExpirator<T>();
        
        public static T FindSame<T>(this T part, IPersistentState state,Func<T,bool> filter)
            where T : IPersistentStateExpirator => state.EffectSet.FindFirstExpirator<T>(filter);
    }
}
