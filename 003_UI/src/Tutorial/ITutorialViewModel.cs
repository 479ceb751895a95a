/*
 * Tutorial screen state: a grey filter, plus highlight and arrow collections that steps can fill.
 * It also plays a scenario while emitting progress, exposes page-in and page-out animation hooks,
 * and carries battle data, BGM and the user name.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace Tutorial
{
    /// <summary>
    ///     チュートリアル画面に必要なデータをまとめた型。
    ///     グレイフィルターやシールドといったUI装飾を追加したい場合、
    ///     ITutorialViewModelに該当コンポーネントとして追加したのち、TutorialActionを新たに作成し、ViewModelにバインド
    /// </summary>
    public interface ITutorialViewModel
    {
        GreyFilterViewModel GreyFilterViewModel { get; }

        /// <summary>
        /// These are reactive collections, so views are told when highlights or arrows are added or
        /// removed.
        /// </summary>
        IReactiveCollection<HighlightViewModel> HighlightViewModels { get; }

        IReactiveCollection<IArrowIconViewModel> ArrowIconViewModels { get; }

        // シナリオを再生する        
        IObservable<TutorialViewModel.Progress> PlayTutorialScenario(List<TutorialStep> tutorialScenarioData);

        // ページインアニメーション終了通知
        IObservable<Unit> OnPageInAnimationFinished { get; }

        // ページアウトアニメーションの再生メソッド
        TutorialViewModel.PageOutAnimationDelegate PlayPageOutAnimation { get; set; }

        // ユーザー名（チュートリアル内で表示するキャラクターの名前に使われる）
        string UserName { get; }

        /// <summary>
        /// BattleData and Bgm have setters, unlike most members here, so they can be replaced after
        /// the view model is created.
        /// </summary>
        ITutorialBattleData BattleData { get; set; }

        BgmData Bgm { get; set; }

        /// <summary>
        /// A plain void call with no arguments; the caller triggers it when a page animation
        /// finishes.
        /// </summary>
        void NotifyPageAnimationFinished();

        /// <summary>
        /// A read-only flag for whether the oracle assist button is disabled.
        /// </summary>
        bool IsOracleAssistButtonDisable { get; }
    }
}
