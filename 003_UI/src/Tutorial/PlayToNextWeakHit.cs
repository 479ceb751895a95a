/*
 * Lets the battle run until a weak-hit flytext appears, then freezes it so the tutorial can point
 * out that hit. Finish does nothing.
 */
using BattleStage.Scripts.Domain.Models.Events;
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class PlayToNextWeakHit : TutorialBattleAction
    {
        public PlayToNextWeakHit()
        {
            Type = TutorialActionType.BattlePlayToNextWeakHit;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            controller.ResumeBattle();
            // Only flytexts of Weak type count. Other flytexts pass by while the battle keeps
            // running.
            return controller.OnFlytext.Where(flyTextEvent => flyTextEvent.Type == Event_FlytextVisible.FlytextType.Weak)
                .First().Do(_ => controller.FreezeBattle()).AsUnitObservable();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            return Observable.ReturnUnit();
        }
    }
}
