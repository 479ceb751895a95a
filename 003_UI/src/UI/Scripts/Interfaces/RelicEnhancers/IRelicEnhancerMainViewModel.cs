/*
 * Drives the main relic enhancer screen. Gold and arena coin counts each come with a stream that
 * fires when the number shown on screen changes. It also holds the per-type list of enhancer data
 * and the tab now in view. SelectEnhancer takes the cell picked on the sub screen, and
 * EffectConfirmationObservable emits a cell view model for the confirmation screen. Pinch in and
 * pinch out arrive as streams of InputActionType returned by two methods.
 */
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.RelicEnhancers;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface IRelicEnhancerMainViewModel
    {
        //ゴールドの所持数
        public int GoldCount { get; }

        /// <summary>
        /// UI上の合成に使えるゴールドの表示する数値が変わったタイミングで発火させる
        /// </summary>
        public IObservable<int> ChangeGoldAsObservable { get; }

        //アリーナコインの所持数
        public int ArenaCoinCount { get; }

        /// <summary>
        /// UI上の合成に使えるアリーナコインの表示する数値が変わったタイミングで発火させる
        /// </summary>
        public IObservable<int> ChangeArenaCoinAsObservable { get; }

        /// <summary>
        /// サブ画面のセルを選択したときに実行される。
        /// Model層と相談して、条件を満たしていた場合は選択状態、満たしていなかったときはアラート画面
        /// </summary>
        /// <param name="selectCellViewModel">選択したセルのViewMode</param>
        public void SelectEnhancer(ICellViewModel selectCellViewModel);

        /// <summary>
        /// 選択したレリック強化の強化画面
        /// Tabごとに表示したい強化ツリーが異なる
        /// </summary>
        public IObservable<ICellViewModel> EffectConfirmationObservable { get; }
        //Common領域
        //各強化の情報が入った構造体配列
        public List<RelicEnhancerTypeViewModel> RelicEnhancerViewModelList { get; }
        //今見ているタブの情報
        public EnhancerType SelectType { get; }

        public IObservable<InputActionType> OnPinchInEvent();
        public IObservable<InputActionType> OnPinchOutEvent();
    }
}
