using UniRx;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// 各種アニメーション登録用のインターフェース
    /// </summary>
    public interface IAnimationRegister
    {
        /// <summary>
        /// バトル登場演出PVEノーマル
        /// </summary>
        IObservable<Unit> AppearanceBattlePveNormalAsObservable { get; }

        /// <summary>
        /// バトル登場演出PvPノーマル
        /// </summary>
        IObservable<Unit> AppearanceBattlePvpNormalAsObservable { get; }

        /// <summary>
        /// バトルユニットステータス登場
        /// </summary>
        IObservable<Unit> AppearanceBattleUnitStatusAsObservable { get; }

        /// <summary>
        /// タイムライン登場
        /// </summary>
        IObservable<Unit> AppearanceTimelineAsObservable { get; }

        /// <summary>
        /// タイムラインサムネイル登場
        /// </summary>
        IObservable<Unit> AppearanceTimelineThumbnailAsObservable { get; }

        /// <summary>
        /// バトルユニットステータス非表示
        /// </summary>
        IObservable<Unit> HideBattleUnitStatusAsObservable { get; }

        /// <summary>
        /// タイムラインサムネイル非表示
        /// </summary>
        IObservable<Unit> HideTimelineThumbnailAsObservable { get; }

        /// <summary>
        /// タイムライン非表示
        /// </summary>
        IObservable<Unit> HideTimelineAsObservable { get; }

        /// <summary>
        /// バトルユニットステータスのWave数更新
        /// </summary>
        IObservable<Unit> UpdateWaveAsObservable { get; }

        /// <summary>
        /// バトルユニットステータス ボス戦前UI表示
        /// </summary>
        IObservable<Unit> BeforeBossWaveObservable { get; }
    }
}
