/*
 * An animation that starts on Play and exposes a Subject for progress signals.
 */
using UniRx;


namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    public interface IAnimation
    {
        Subject<Unit> Progress { get; }
        
        void Play();
    }
}
