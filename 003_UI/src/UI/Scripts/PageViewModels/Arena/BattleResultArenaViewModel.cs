/*
 * Backs the arena battle result screen. It stores the character resource ID and builds the result
 * figures and winning streak from the end-of-battle model. When the arena top button is pressed,
 * it returns to the main arena page carrying that model.
 */
using Program.Scripts.Domains.Arena;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.PageTransitions.Arena;
using UI.Scripts.Route;
using Program.Scripts.Infrastructures.Caches.Common;
using Program.Scripts.Infrastructures.Caches.Arena;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Arena
{
    public class BattleResultArenaViewModel : IBattleResultArenaViewModel
    {
        private EndBattleResultModel _battleResultModel;
        
        public BattleResultArenaViewModel(
            string characterResourceID
            , EndBattleResultModel model
            , bool isVictory)
        {
            CharacterResourceID = characterResourceID;
            ArenaResultInformationViewModel =
                new ArenaResultInformationViewModel(
                    model
                    , isVictory);
            
            // With no model, the streak shows 0 and _battleResultModel stays null, so
            // OnClickArenaTopButton later passes null to SetArenaResult.
            if (model == null)
            {
                ArenaWinningStreakNumberViewModel = new ArenaWinningStreakNumberViewModel(0);
                return;
            }
            
            ArenaWinningStreakNumberViewModel =
                new ArenaWinningStreakNumberViewModel(
                    model.ArenaWinningStreakNumber.WinningStreakNumber);

            _battleResultModel = model;
        }
        
        public string CharacterResourceID { get; private set; }
        public IArenaResultInformationViewModel ArenaResultInformationViewModel { get; private set; }
        public IArenaWinningStreakNumberViewModel ArenaWinningStreakNumberViewModel { get; private set; }

        /// <summary>
        /// Clears the arena status cache first. It then stores the result on the router's
        /// ArenaMainTransition before DoTransition runs that transition.
        /// </summary>
        public void OnClickArenaTopButton()
        {
            CacheCleaner.Clean(new ArenaStatusCacheCleaner());
            
            var transition = PageRouter.Instance.GetTransition<ArenaMainTransition>();
            transition.SetArenaResult(_battleResultModel);
            PageRouter.Instance.DoTransition<ArenaMainTransition>();
        }
    }
}
