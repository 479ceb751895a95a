using BattleStage.Scripts.Domain.AnimationBuilder;
using UniRx;

namespace BattleStage.Scripts.Domain
{
    /// <summary>
    /// One action of a phase task: processed on the model first, then played as an animation.
    /// </summary>
    public interface IAction
    {
        bool IsComplete { get; }

        void Process();

        void OnPrepareDropItem();

        /// <summary>
        /// Null when there is nothing to play.
        /// </summary>
        IAnimation BuildAnimation();

        void OnCompleted();

        /// <summary>
        /// Phase tasks (counter, additional or sudden attacks) that the action sets off.
        /// </summary>
        IObservable<PhaseTask> InterruptEventAsObservable();
    }
}
