/*
 * Lets the battle run for one turn. Run resumes it, waits for the first turn-end signal and
 * freezes it again at that point, so the next tutorial step starts with the battle halted.
 */
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class PlayToEndTurn : TutorialBattleAction
    {
        public PlayToEndTurn()
        {
            Type = TutorialActionType.BattlePlayToEndTurn;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            controller.ResumeBattle();
            // The freeze runs inside the chain, before the step's completion reaches the code that
            // runs the next action.
            return controller.OnTurnEnd.First().Do(_ => controller.FreezeBattle()).AsUnitObservable();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            return Observable.ReturnUnit();
        }
    }
}
