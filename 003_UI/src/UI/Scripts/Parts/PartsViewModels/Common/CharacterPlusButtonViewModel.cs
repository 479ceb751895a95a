/*
 * Drives the plus button on the character possession meter. The button is shown while the
 * character cap is below 500, and pressing it either opens the cap expansion popup or, with fewer
 * than 5 of the main currency, offers a jump to the shop.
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
    /// <summary>キャラクター上限メーターの+ボタンを管理する</summary>
    public class CharacterPlusButtonViewModel : IPlusButtonViewModel
    {
        /// <summary>所持上限数</summary>
        private const int LIMIT_OF_ITEM_COUNT = 500;

        /// <summary>上限拡張に必要な魔石の数</summary>
        private const int EXPAND_BILLING_CURRENCY_AMOUNT = 5;

        /// <summary>魔石不足時の選択ポップアップID</summary>
        private const int POPUP_ID_NOT_ENOUGH_MONEY = 58;

        /// <summary>プラスボタンの表示状態を管理する</summary>
        public IObservable<bool> IsOnPlusButton => HavingData.Instance.MaxPossesion.Select(x => x.Character < LIMIT_OF_ITEM_COUNT);

        /// <summary>プラスボタンが押された時の処理</summary>
        public void OnClickPlusButton()
        {
            // 魔石が足りない場合は魔石を購入するポップアップを表示
            if (ConsumableCurrencyData.Instance.MainCurrency.Value.TotalAmount < EXPAND_BILLING_CURRENCY_AMOUNT)
            {
                // Example: a TotalAmount of 4 is below 5 and lands here; 5 or more goes to the
                // expansion popup instead.
                PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID_NOT_ENOUGH_MONEY)
                        .Subscribe(type =>
                        {
                            // Button2 moves to the shop main page and then closes all popups; any
                            // other selection counts as cancel and closes only the top popup.
                            if (type == CommonPopup.SelectType.Button2)
                            {
                                SingletonMonoBehaviour<PageRouter>.Instance
                                        .DoTransition<ShopMainTransition>(false); //魔石購入　メインページに移動
                                PopupController.Instance.CloseAllStartAsCoroutine();
                                return;
                            }

                            //キャンセル
                            PopupController.Instance.CloseStartAsCoroutine();
                        });
            }
            else
            {
                // With enough currency, the character frame expansion popup is opened through the
                // transition controller; the currency is neither checked again nor spent here.
                var transition = PopupController.Instance.GetTransition<UnitFrameExtensionTransition>();
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
            }
        }
    }
}
