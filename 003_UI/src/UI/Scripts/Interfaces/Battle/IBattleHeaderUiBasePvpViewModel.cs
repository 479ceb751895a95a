using UniRx;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// PvP header.
    /// </summary>
    public interface IBattleHeaderUiBasePvpViewModel
    {
        /// <summary>
        /// 残り時間
        /// </summary>
        int LimitedTime { get; }

        /// <summary>
        /// バトル開始時通知
        /// </summary>
        IObservable<Unit> StartBattle { get; }
        
        /// <summary>
        /// 終了時通知
        /// </summary>
        IObservable<bool> EndBattle { get; }

        /// <summary>
        /// 自己情報
        /// </summary>
        IBattlePvpUserInfoViewModel Player { get; }
        
        /// <summary>
        /// 敵情報
        /// </summary>
        IBattlePvpUserInfoViewModel Rival { get; }
    }
}
