/*
 * A tutorial battle step that moves the enemy party's focus target to the unit at the configured
 * Index and completes at once.
 */
using UniRx;
using System;

namespace Tutorial
{
    [Serializable]
    public class TargetEnemy : TutorialBattleAction
    {
        /// <summary>
        /// Passed unchanged to the enemy party's GetBattleUnit through the controller.
        /// </summary>
        public int Index;

        public TargetEnemy() {
            Type = TutorialActionType.BattleTargetEnemy;
        }

        public override IObservable<Unit> Run(TutorialViewModel viewModel, TutorialBattleController controller) {
            controller.TargetEnemy(Index);
            return Observable.ReturnUnit();
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel, TutorialBattleController controller) {
            return Observable.ReturnUnit();
        }
    }
}
