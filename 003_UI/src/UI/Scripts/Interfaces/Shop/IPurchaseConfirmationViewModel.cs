/*
 * Purchase confirmation for one goods entry. PurchaseType names the kind of goods, alongside
 * separate character, equipment and item view models. The currency type, the required and held
 * counts and the bonus count shown in the shop fill in the rest. OnClickPurchaseButton takes the
 * press. Unit streams raise popups for success, out of stock, character, equipment or item excess,
 * or an episode release. The remaining click methods answer buttons for sale, enhancement or the
 * episode.
 */
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IPurchaseConfirmationViewModel
    {
        //購入するタイプ
        public GoodsType PurchaseType { get; }
        //購入するキャラクターのViewModel
        public ICharacterListLargeViewModel CharacterViewModel { get; }
        //購入する装備のViewModel
        public IEquipmentListLargeViewModel EquipmentViewModel { get; }
        //購入するアイテムのViewModel
        public IItemPurchaseConfirmationViewModel ItemViewModel { get; }
        //払うお金の種類
        public CurrencyType RequireCurrencyType { get; }
        //払うお金の額
        public int RequireCurrencyCount { get; }
        /// <summary>
        /// Held amount of currency, shown next to RequireCurrencyCount.
        /// </summary>
        public int HaveCurrencyCount { get; }
        //ショップ画面で表示したボーナス数
        public int BonusCount { get; }
        public void OnClickPurchaseButton();
        public IObservable<Unit> ShowSuccessPopup { get; }
        public IObservable<Unit> ShowOutOfStockFailurePopup { get; }
        public IObservable<Unit> ShowCharacterExcessPopup { get; }
        public IObservable<Unit> ShowEquipmentExcessPopup { get; }
        public IObservable<Unit> ShowItemExcessPopup { get; }
        public IObservable<Unit> ShowReleaseCharacterEpisodePopup { get; }

        public void OnClickSuccessPopup();
        public void OnClickCharacterSell();
        public void OnClickCharacterEnhancement();
        public void OnClickEquipmentSell();
        public void OnClickEquipmentEnhancement();
        public void OnClickEpisode();
    }
}
