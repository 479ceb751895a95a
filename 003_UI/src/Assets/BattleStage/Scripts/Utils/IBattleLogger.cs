using System;

namespace Assets.BattleStage.Scripts.Utils
{
    /// <summary>
    /// Battle log with chained calls; owner is the object the line is about (unit, skill, effect
    /// set...), printed as its label.
    /// </summary>
    public interface IBattleLogger
    {
        /// <summary>
        /// The calls chained after this write only when the condition holds.
        /// </summary>
        IBattleLogger When(Func<bool> condition);

        IBattleLogger Info(Func<string> output, object owner = null);

        IBattleLogger Warn(Func<string> output, object owner = null);

        IBattleLogger Error(Func<string> output, object owner = null);

        IBattleLogger Exception(Exception ex, object owner = null);

        IBattleLogger Exception(Func<string> output, Exception ex, object owner = null);
    }
}
