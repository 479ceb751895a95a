/*
 * Static helpers that show one popup for each kind of overflow (characters, equipment, items)
 * after a received thing has gone to the present box. Each method writes the thing's name into the
 * popup's body text, opens the popup by ID, and maps the chosen button either to loading an
 * out-game scene or to closing the popup.
 */
using System;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.PageTransitions.Item;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UniRx;

namespace UI.Scripts.Popup
{
    public static class OverflowPopupController
    {
        private const int OVERFLOW_CHARA_POPUP = 1000;

        private const string OVERFLOW_CHARA_POPUP_BODY_FORMAT = "キャラをこれ以上所持することができないため、{0}はプレゼントボックスへ送られました。";

        private const int OVERFLOW_EQUIP_POPUP = 1001;

        private const string OVERFLOW_EQUIP_POPUP_BODY_FORMAT = "装備をこれ以上所持することができないため、{0}はプレゼントボックスへ送られました。";

        private const int OVERFLOW_ITEM_POPUP = 1002;

        private const string OVERFLOW_ITEM_POPUP_BODY_FORMAT = "アイテムをこれ以上所持することができないため、{0}はプレゼントボックスへ送られました。";

        public static void ShowOverflowCharaPopup(string charaName)
        {
            // The body text goes into the popup config before opening; charaName fills the {0}
            // slot of the character message.
            var popupInfo = PopupController.Instance.GetCommonPopupTransition(OVERFLOW_CHARA_POPUP);
            popupInfo.Config.BodyText = string.Format(OVERFLOW_CHARA_POPUP_BODY_FORMAT, charaName);

            PopupController.Instance
                .ObservableCommonPopupSelectButton(OVERFLOW_CHARA_POPUP)
                .Subscribe(select =>
                {
                    // Button1 opens the character sale scene, Button2 the character enhance scene,
                    // and any other selection just closes the popup.
                    if (select == SelectType.Button1)
                    {
                        SceneDirector.LoadOutGameScene<UnitSaleTransition>();
                    }
                    else if (select == SelectType.Button2)
                    {
                        SceneDirector.LoadOutGameScene<CharacterEnhanceTransition>();
                    }
                    else
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }
                });
        }

        public static void ShowOverflowEquipPopup(string equipName)
        {
            var popupInfo = PopupController.Instance.GetCommonPopupTransition(OVERFLOW_EQUIP_POPUP);
            popupInfo.Config.BodyText = string.Format(OVERFLOW_EQUIP_POPUP_BODY_FORMAT, equipName);

            PopupController.Instance
                .ObservableCommonPopupSelectButton(OVERFLOW_EQUIP_POPUP)
                .Subscribe(select =>
                {
                    // Same mapping as the character popup, using the equipment sale and equipment
                    // enhance scenes.
                    if (select == SelectType.Button1)
                    {
                        SceneDirector.LoadOutGameScene<EquipSaleTransition>();
                    }
                    else if (select == SelectType.Button2)
                    {
                        SceneDirector.LoadOutGameScene<EquipmentEnhanceTransition>();
                    }
                    else
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }
                });
        }

        public static void ShowOverflowItemPopup(string itemName)
        {
            var popupInfo = PopupController.Instance.GetCommonPopupTransition(OVERFLOW_ITEM_POPUP);
            // The item name fills the {0} slot of the item message.
            popupInfo.Config.BodyText = string.Format(OVERFLOW_ITEM_POPUP_BODY_FORMAT, itemName);

            PopupController.Instance
                .ObservableCommonPopupSelectButton(OVERFLOW_ITEM_POPUP)
                .Subscribe(select =>
                {
                    // Only two outcomes here: Button2 opens the item main scene, and every other
                    // selection, Button1 included, closes the popup.
                    if (select == SelectType.Button2)
                    {
                        SceneDirector.LoadOutGameScene<ItemMainTransition>();
                    }
                    else
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }
                });
        }
    }
}
