using UniRx;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// 各種アニメーション開始用インターフェース
    /// </summary>
    public interface IAnimationStarter
    {
        /// <summary>
        /// バトル登場演出PVEノーマル
        /// </summary>
        IObserver<Unit> AppearanceBattlePveNormalObserver { get; }

        /// <summary>
        /// バトル登場演出PvPノーマル
        /// </summary>
        IObserver<Unit> AppearanceBattlePvpNormalObserver { get; }

        /// <summary>
        /// バトル登場演出バトルUI要素共通
        /// </summary>
        IObserver<Unit> AppearanceBattleUnitStatusObserver { get; }

        /// <summary>
        /// タイムライン登場
        /// </summary>
        IObserver<Unit> AppearanceTimelineObserver { get; }
        
        /// <summary>
        /// タイムラインサムネイル登場
        /// </summary>
        IObserver<Unit> AppearanceTimelineThumbnailObserver { get; }
        
        /// <summary>
        /// バトルユニットステータス非表示
        /// </summary>
        IObserver<Unit> HideBattleUnitStatusObserver { get; }
        
        /// <summary>
        /// タイムラインサムネイル非表示
        /// </summary>
        IObserver<Unit> HideTimelineThumbnailObserver { get; }
        
        /// <summary>
        /// タイムライン非表示
        /// </summary>
        IObserver<Unit> HideTimelineObserver { get; }
        
        /// <summary>
        /// バトルユニットステータスのWave数更新
        /// </summary>
        IObserver<Unit> UpdateWaveObserver { get; }
        
        /// <summary>
        /// バトルユニットステータス ボス戦前UI表示
        /// </summary>
        IObserver<Unit> BeforeBossWaveObserver { get; }
    }
}
