/*
 * Shows the arena battle result page for a lost PvP battle. Nothing is loaded asynchronously. Bind
 * must store the battle data and the server result first. BindLoadedModels then builds the arena
 * result view model from the portrait resource ID and that result, with the flag false.
 */
using Program.Scripts.Domains.Battle;
using System.Collections;
using Program.Scripts.Domains.Arena;
using UI.Scripts.Page;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Arena;

namespace UI.Scripts.PageTransitions.Battle
{
    public class PvpLoseTransition : PageTransition
    {
        private ProgressArenaBattleData _battleData;
        private EndBattleResultModel _pvpBattleResultModel;
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<BattleResultArenaView>();
            var viewModel = new BattleResultArenaViewModel(_battleData.PortlaitCharaResourceID, _pvpBattleResultModel, false);
            view.Bind(viewModel);
        }
        public void Bind(ProgressArenaBattleData battleData, EndBattleResultModel battleResult)
        {
            _battleData = battleData;
            _pvpBattleResultModel = battleResult;
        }
    }
}
