/*
 * Drives the plus button on the equipment possession meter in the same way. The button is shown
 * while the equipment cap is below 500, and pressing it opens the equipment frame expansion popup
 * or, with fewer than 5 of the main currency, offers the shop.
 */
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.Parts.PartsViewModels.Common
{
    /// <summary>装備メーターの+ボタンを管理する</summary>
    public class EquipmentPlusButtonViewModel : IPlusButtonViewModel
    {
        /// <summary>所持上限数</summary>
        private const int LIMIT_OF_ITEM_COUNT = 500;

        /// <summary>上限拡張に必要な魔石の数</summary>
        private const int EXPAND_BILLING_CURRENCY_AMOUNT = 5;

        /// <summary>魔石不足時の選択ポップアップID</summary>
        private const int POPUP_ID_NOT_ENOUGH_MONEY = 58;

        /// <summary>プラスボタンの表示状態を管理する</summary>
        public IObservable<bool> IsOnPlusButton => HavingData.Instance.MaxPossesion.Select(x => x.Equipment < LIMIT_OF_ITEM_COUNT);

        /// <summary>プラスボタンが押された時の処理</summary>
        public void OnClickPlusButton()
        {
            // 魔石が足りない場合は魔石を購入するポップアップを表示
            if(ConsumableCurrencyData.Instance.MainCurrency.Value.TotalAmount < EXPAND_BILLING_CURRENCY_AMOUNT)
            {
                PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID_NOT_ENOUGH_MONEY)
                    .Subscribe(type =>
                    {
                        // Unlike the character version, the top popup is closed first for every
                        // selection, and Button2 then moves to the shop main page without closing
                        // all popups.
                        PopupController.Instance.CloseStartAsCoroutine();
                        if(type == CommonPopup.SelectType.Button2)
                        {                            
                            SingletonMonoBehaviour<PageRouter>.Instance
                                .DoTransition<ShopMainTransition>(false); //魔石購入　メインページに移動
                        }
                    });
            }
            else
            {
                // Reached when TotalAmount is 5 or more; the equipment frame expansion popup is
                // opened through the transition controller.
                var transition = PopupController.Instance.GetTransition<EquipFrameExtensionTransition>();
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
            }
        }
    }
}
