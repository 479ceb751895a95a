/*
 * Pairs the player's and the rival's start view models for the PvP wave banner; both are stored as
 * given in read-only properties, with no null check, and the banner reads their data through them.
 */
using UI.Scripts.Interfaces.Battle;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// 戦闘中 PVPのWave表示しているバナーImageのバインド関連
    /// </summary>
    public class BattleUiAnimationWavePvpViewModel : IBattleUiAnimationWavePvpViewModel
    {
        public BattleUiAnimationWavePvpViewModel(
            IPvpBattleStartPlayerViewModel playerViewModel,
            IPvpBattleStartPlayerViewModel rivalVieWModel
        )
        {
            PlayerViewModel = playerViewModel;
            RivalViewModel = rivalVieWModel;
        }

        public IPvpBattleStartPlayerViewModel PlayerViewModel { get; }
        public IPvpBattleStartPlayerViewModel RivalViewModel { get; }
    }
}
