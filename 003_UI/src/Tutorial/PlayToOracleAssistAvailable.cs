/*
 * Runs the battle until oracle assist becomes available and the next turn then starts, then
 * freezes it so the following step starts with the battle halted.
 */
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class PlayToOracleAssistAvailable : TutorialBattleAction
    {
        public PlayToOracleAssistAvailable()
        {
            Type = TutorialActionType.BattlePlayToOracleAssistAvailable;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            controller.ResumeBattle();
            // Each availability signal starts waiting for a turn start, so a turn start seen
            // before availability is ignored. First ends the step after one match and
            // unsubscribes.
            return Observable.SelectMany(controller.OnOracleAssistAvailable, _ => controller.OnTurnStart)
                .First().Do(_ => controller.FreezeBattle()).AsUnitObservable();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            return Observable.ReturnUnit();
        }
    }
}
