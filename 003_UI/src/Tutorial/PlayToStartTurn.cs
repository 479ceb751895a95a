/*
 * A tutorial battle step that lets the battle run until the next turn begins, then freezes it
 * again so the tutorial can act at the start of that turn.
 */
using BattleStage.Scripts.Domain.Models.Events;
using UniRx;
using System;

namespace Tutorial
{
    [Serializable]
    public class PlayToStartTurn : TutorialBattleAction
    {
        public PlayToStartTurn(){
            Type = TutorialActionType.BattlePlayToStartTurn;
        }

        /// <summary>
        /// The battle resumes as soon as Run is called, not on subscription; the returned
        /// observable emits once, on the first TurnBegin event, after freezing the battle.
        /// </summary>
        public override IObservable<Unit> Run(TutorialViewModel viewModel, TutorialBattleController controller) {
            controller.ResumeBattle();
            return controller.OnTurnStart
                .First()
                .Do(_ => controller.FreezeBattle())
                .AsUnitObservable();
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel, TutorialBattleController controller) {
            return Observable.ReturnUnit();
        }

    }
}
