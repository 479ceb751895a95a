
/*
 * PvP wave start animation data: the player and the rival use the same
 * IPvpBattleStartPlayerViewModel shape.
 */
namespace UI.Scripts.Interfaces.Battle
{
    public interface IBattleUiAnimationWavePvpViewModel
    {
        /// <summary>
        /// 自身情報ViewModel
        /// </summary>
        IPvpBattleStartPlayerViewModel PlayerViewModel { get; }
        
        /// <summary>
        /// 対戦相手情報ViewModel
        /// </summary>
        IPvpBattleStartPlayerViewModel RivalViewModel { get; }
    }
}
