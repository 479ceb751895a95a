/*
 * Shows one of two common popups telling the player that a feature is currently restricted. Both
 * methods fetch a popup by its fixed ID from PopupController, insert the feature name chosen by
 * GetBlockadeText into one shared message, and subscribe to that popup's select-button stream.
 * Popup A answers any choice with CloseStartAsCoroutine. Popup B calls CloseAllStartAsCoroutine
 * and then routes to the MypageTransition page.
 */
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.Popup
{
    /// <summary>
    /// 全体機能制限のためのポップアップ
    /// </summary>
    public static class BlockadeFunctionPopup
    {
        /// <summary>
        /// 機能制限ポップアップA
        /// </summary>
        private const int FUNCTION_BLOCKADE_POPUP_A_ID = 1006;
        /// <summary>
        /// 機能制限ポップアップB
        /// </summary>
        private const int FUNCTION_BLOCKADE_POPUP_B_ID = 1007;
        
        /// <summary>
        /// ガチャテキスト
        /// </summary>
        private const string BLOCKADE_GACHA_TEXT = "ガチャ";
        /// <summary>
        /// ショップテキスト
        /// </summary>
        private const string BLOCKADE_SHOP_TEXT = "ショップ";
        /// <summary>
        /// チケットテキスト
        /// </summary>
        private const string BLOCKADE_TICKET_TEXT = "チケット";
        /// <summary>
        /// 全体ごめんねポップアップ文
        /// </summary>
        private const string BLOCKADE_POPUP_TEXT = "重大な不具合が発見されたため、\n\n現在{0}機能を制限しています。\n\n"
                                                 + "不具合の詳細に尽きましては、\n\nゲーム内のお知らせをご確認ください。\n\nこの度はご迷惑をおかけし、誠に申し訳ありません。";
        
        /// <summary>
        /// 機能制限ポップアップAを表示
        /// </summary>
        public static void OpenFunctionBlockadePopupA(BlockadePopupType blockadeType)
        {
            //-  機能制限ポップアップA
            var popupPage = PopupController.Instance.GetCommonPopupTransition(FUNCTION_BLOCKADE_POPUP_A_ID);
            var blockadeText = GetBlockadeText(blockadeType);
            // Only popup A sets a button sound: the Button1 selection is given CommonSE2.
            popupPage.SoundSettings.SetSelectButtonSound(SelectType.Button1, Settings.Sound.CommonSoundType.CommonSE2);
            // The feature name fills {0} in the shared message; for an unlisted type the name is
            // an empty string and the sentence simply omits it.
            popupPage.Config.BodyText = string.Format(BLOCKADE_POPUP_TEXT, blockadeText);
            // The handler ignores selectType, so every button on this popup leads to the same
            // close.
            PopupController.Instance.ObservableCommonPopupSelectButton(FUNCTION_BLOCKADE_POPUP_A_ID)
                           .Subscribe((selectType) =>
                            {
                                PopupController.Instance.CloseStartAsCoroutine();
                            });
        }
        
        /// <summary>
        /// 機能制限ポップアップBを表示
        /// </summary>
        public static void OpenFunctionBlockadePopupB(BlockadePopupType blockadeType)
        {
            // Unlike popup A, the text is looked up before the popup is fetched; neither step
            // depends on the other.
            var blockadeText = GetBlockadeText(blockadeType);
            //-  機能制限ポップアップB
            var popupPage = PopupController.Instance.GetCommonPopupTransition(FUNCTION_BLOCKADE_POPUP_B_ID);
            popupPage.Config.BodyText = string.Format(BLOCKADE_POPUP_TEXT, blockadeText);
            PopupController.Instance.ObservableCommonPopupSelectButton(FUNCTION_BLOCKADE_POPUP_B_ID)
                           .Subscribe((selectType) =>
                            {
                                // Closing all popups comes before the page transition, so nothing
                                // from the popup stack stays over the page the player is sent to.
                                PopupController.Instance.CloseAllStartAsCoroutine();
                                SingletonMonoBehaviour<UI.Scripts.Route.PageRouter>.Instance.DoTransition<MypageTransition>(false);
                            });
        }

        /// <summary>
        /// 種別からテキストを取得
        /// </summary>
        private static string GetBlockadeText(BlockadePopupType blockadeType)
        {
            // Gacha, Shop and Ticket map to their names; any other value falls through to an empty
            // string rather than throwing.
            return blockadeType switch
            {
                BlockadePopupType.Gacha => BLOCKADE_GACHA_TEXT,
                BlockadePopupType.Shop => BLOCKADE_SHOP_TEXT ,
                BlockadePopupType.Ticket => BLOCKADE_TICKET_TEXT,
                _ => string.Empty,
            };
        }
    }
}
