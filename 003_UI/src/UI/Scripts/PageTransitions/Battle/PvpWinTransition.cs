/*
 * Shows the arena battle result page. Bind stores the battle data and the end result, and
 * LoadAsync has nothing to load. BindLoadedModels builds a result view model from the portrait
 * resource ID, the result and a true flag, then binds it to the page's BattleResultArenaView, so
 * Bind must run first.
 */
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Battle;
using System.Collections;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Arena;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageTransitions.Battle
{
    public class PvpWinTransition : PageTransition
    {
        ProgressArenaBattleData _battleData;
        EndBattleResultModel _pvpBattleResultModel;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var result = _pageInstance.GetComponent<BattleResultArenaView>();
            var viewModel = new BattleResultArenaViewModel(
                _battleData.PortlaitCharaResourceID,
                _pvpBattleResultModel,
                true
            );
            result.Bind(viewModel);
        }

        public void Bind(ProgressArenaBattleData battleData, EndBattleResultModel battleResult)
        {
            _battleData = battleData;
            _pvpBattleResultModel = battleResult;
        }
    }
}
