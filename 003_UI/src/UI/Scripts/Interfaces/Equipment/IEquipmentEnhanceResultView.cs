/*
 * Declares the enhance-result view. Animations return Unit observables that a caller can wait on
 * before the next step. Level text, MAX display and gauge updates are plain calls, and the gauge
 * takes long experience values. OnSkip plays all effects.
 */
using UI.Scripts.SubPage.Equipment;
using UniRx;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentEnhanceResultView
    {
        /// ページイン時のアニメーションを再生する
        IObservable<Unit> PlayPageInAnimation();
        /// LEVELUPのアニメーションを再生する
        IObservable<Unit> PlayLevelUpImageAnimation(bool hasNext);
        /// レベル表記を変更する
        void SetLevelText(int level);
        /// ステータス上昇のアニメーションを再生する
        IObservable<Unit> PlayStatusUpAnimation();
        /// レベルの表示を「ＭＡＸ」にする
        void ShowLevelMax();
        /// 経験値ゲージのアニメーションを再生する
        IObservable<Unit> PlayExperienceGaugeAnimationAsObservable(EquipmentEnhanceResultGaugePresentation gaugeUpParameters);
        /// 経験値ゲージの値を更新する
        void UpdateExperienceGauge(long currentExperience, long maxExperience, bool idSE = true);
        /// スキップ時に全ての演出を再生する
        void OnSkip();
    }
}
