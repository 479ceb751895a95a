/*
 * Lets the battle run until the current wave ends. Run resumes it, waits for the first wave-end
 * signal and freezes it there, so the next tutorial step starts with the battle halted.
 */
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class PlayToEndWave : TutorialBattleAction
    {
        public PlayToEndWave()
        {
            Type = TutorialActionType.BattlePlayToEndWave;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            controller.ResumeBattle();
            // The freeze runs inside the chain before the step completes. First unsubscribes after
            // one wave end.
            return controller.OnWaveEnd.First().Do(_ => controller.FreezeBattle()).AsUnitObservable();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            return Observable.ReturnUnit();
        }
    }
}
