/*
 * Stages of a wave's progress: start, continue and end.
 */
namespace BattleStage.Scripts.Domain.InWaveAction
{
    public enum WaveProgressType
    {
        Start,
        Continue,
        End,
    }
}
