/*
 * Handles buying ten more equipment slots for five units of main currency. AddExpansitionEquipment
 * shows a short loading indicator, posts the request through GameUserComponent and acts on the
 * result type. On success it updates held capacity and currency and shows a confirmation popup. A
 * currency shortfall is pushed to OnShowPopupNotEnoughCurrecies, and unknown results or errors
 * show an error popup. The before and after amounts read live capacity from HavingData, so they
 * change once CompleteExpand stores the new value.
 */
using System;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Exceptions;
using UI.Scripts.Popup;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.MyData;

namespace UI.Scripts.PageViewModels.Common
{
	public class EquipFrameExtensionViewModel
	{

        /// <summary>
        /// Emits once for each expansion that is rejected for lack of currency. This class only
        /// signals; showing a popup is left to subscribers.
        /// </summary>
        private readonly Subject<Unit> _onShowPopupNotEnoughCurrecies = new Subject<Unit>();
        public IObservable<Unit> OnShowPopupNotEnoughCurrecies { get { return _onShowPopupNotEnoughCurrecies; } }

        const int EXPANDED_SUCCESS_POPUP_ID = 51;
        const int EXPAND_BILLING_CURRENCY_AMOUNT = 5;
        const int EXPAND_FRAME_AMOUNT = 10;

        public int RequiredMainCurrency { get { return EXPAND_BILLING_CURRENCY_AMOUNT; } }
        public int AmountEquipmentFrameExpand { get { return EXPAND_FRAME_AMOUNT; } }
        public int AmountEquipmentrameBeforeExpand { get { return HavingData.Instance.MaxPossesion.Value.Equipment; } }
        /// <summary>
        /// Computed from the current capacity on every read. For example, 100 held slots give 110.
        /// </summary>
        public int AmountEquipmentFrameAfterExpand { get { return AmountEquipmentrameBeforeExpand + EXPAND_FRAME_AMOUNT; } }

        //装備マス拡張：Post
        public void AddExpansitionEquipment()
        {
            var shortLoadingObject = UI.Scripts.PageTransitions.LoadingShortTransition.StartLoading();

            GameUserComponent.Instance.AddExpansionEquipment()
                .Finally(() =>
                    {
                        // Finally runs on both completion and error, so the loading indicator is
                        // always removed.
                        UI.Scripts.PageTransitions.LoadingShortTransition.EndLoading(shortLoadingObject);
                    })
                .Subscribe(
                    expansionResult =>
                    {
                        switch (expansionResult.Type)
                        {
                            case ExpansionResultType.Success:
                                CompleteExpand(expansionResult.Capacity);
                                break;
                            case ExpansionResultType.NotEnoughCurrencies:
                                _onShowPopupNotEnoughCurrecies.OnNext(Unit.Default);
                                break;
                            case ExpansionResultType.Unknown:
                                ErrorPopupController.ShowErrorPopup(new ExtendedException("装備最大所持数拡大が失敗しました"));
                                break;
                            default:
                                break;
                        }
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new ExtendedException("装備最大所持数拡大が失敗しました"));
                    }
                );
        }

        void CompleteExpand(int capacity)
        {
            HavingData.Instance.UpdateEquipmentPossesion(capacity);

            // 所持クポン枚数更新
            ConsumableCurrencyData.Instance.RefleshMainCurrency().Subscribe();

            var transition = PopupController.Instance.GetTransition<EquipFrameExtensionTransition>();

            // Once the common popup with this ID reports a button selection, of any type, the
            // frame extension popup transition is closed.
            PopupController.Instance.ObservableCommonPopupSelectButton(EXPANDED_SUCCESS_POPUP_ID).Subscribe(
                (type) =>
                {
                    PopupController.Instance.CloseSelectStartAsCoroutine(transition);
                }
            );        
        }
	}
}
