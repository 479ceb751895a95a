/*
 * Turns on enemy auto-skill for one tutorial battle step. Run switches it on and completes at
 * once, and Finish switches it back off.
 */
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class EnableEnemySkill : TutorialBattleAction
    {
        public EnableEnemySkill()
        {
            Type = TutorialActionType.BattleEnableEnemySkill;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            controller.SetEnemyAutoSkill(true);
            return UniRx.Observable.ReturnUnit();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel, TutorialBattleController controller)
        {
            // Sets the flag to false whatever it was before Run, so the flag is always off after
            // Finish.
            controller.SetEnemyAutoSkill(false);
            return UniRx.Observable.ReturnUnit();
        }
    }
}
