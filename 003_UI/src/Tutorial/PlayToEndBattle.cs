/*
 * Resumes the paused tutorial battle and completes when the battle first reports its end.
 */
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class PlayToEndBattle : TutorialBattleAction
    {
        public PlayToEndBattle()
        {
            Type = TutorialActionType.BattlePlayToEndBattle;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            // Resumes before subscribing to OnBattleEnd. Unlike the turn and wave steps, this step
            // never freezes the battle again.
            controller.ResumeBattle();
            return controller.OnBattleEnd.First().AsUnitObservable();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            return Observable.ReturnUnit();
        }
    }
}
