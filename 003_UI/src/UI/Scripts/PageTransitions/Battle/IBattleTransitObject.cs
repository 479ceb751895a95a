/*
 * Leaves a battle by loading a scene with an exit reason and process data. The wait stream is
 * optional and defaults to null. The alias makes Unit mean UniRx.Unit here.
 */
using Program.Scripts.Domains.Battle;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageTransitions.Battle
{
    using Unit = UniRx.Unit;
    public interface IBattleTransitObject
    {
        void LoadSceneForExit(BattleExitReason reason, IBattleProcessData processData, IObservable<Unit> waitExitObservable = null);
    }
}
