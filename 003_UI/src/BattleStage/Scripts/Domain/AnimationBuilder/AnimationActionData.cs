/*
 * Carries one flag, FinalWave, set by the constructor; the private setter keeps it fixed after
 * construction.
 */
using BattleStage.Scripts.Domain.Models;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    public class AnimationActionData
    {
        public AnimationActionData(bool finalWave)
        {
            FinalWave = finalWave;
        }

        public bool FinalWave { get; private set; }
    }
}
