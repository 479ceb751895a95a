/*
 * Contract for one gacha group's display and purchase flow. It covers category, image, sales
 * period, emission-rate display, and three button view models for single, continuous and one-shot
 * draws. Popups are signalled by observables carrying a draw type, a currency type or Unit.
 * Purchases go through OnClickBuyGacha or OnRetryToBuyCurrentGachaGroup. Shop, sale and
 * enhancement taps are routed here as well.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Utils;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IGachaVisualViewModel
    {
        int GachaCategoryID { get; }
        string GachaImageID { get; }
        PeriodDateTime SalesPeriodDateTime { get; }
        bool OneButtonGroup { get; }
        bool ShowEmissionRateButton { get; }
        string EmissionRateID { get; }
        IGachaButtonListViewModel SingleButton { get; }
        IGachaButtonListViewModel ContinuityButton { get; }
        IGachaButtonListViewModel OneShotButton { get; }
        IObservable<GachaTimesType> ShowCheckPopup { get; }
        IObservable<GachaCurrencyType> ShowNotEnoughPopup { get; }
        IObservable<Unit> ShowCharacterEnoughPopup { get; }
        IObservable<Unit> ShowEquipmentEnoughPopup { get; }
        IObservable<Unit> ShowCountPopup { get; }
        IObservable<Unit> ShowTimesPopup { get; }
        IObservable<GachaTimesType> ShowConsumptionConfirmGacha { get; }
        void OnRetryToBuyCurrentGachaGroup(GachaTimesType gachaTimesType);
        /// <summary>
        /// Returns an observable instead of void, so the caller subscribes to receive the
        /// ReceivedGachaResultType.
        /// </summary>
        IObservable<ReceivedGachaResultType> OnClickBuyGacha(GachaTimesType gachaTimesType);
        void OnClickCurrencyShopButton();
        void OnClickGoldShopButton();

        void OnClickCharacterSaleButton();
        void OnClickCharacterEnhancementButton();
        void OnClickEquipmentSaleButton();
        void OnClickEquipmentEnhancementButton();

        void OnClickGachaButton(GachaTimesType gachaTimesType);

        void CleanUp();
        bool IsRetryButtonEnable();

        // SelectedGachaPopupData
        GachaCurrencyType SelectedGachaCurrencyType { get; }
        int HaveCurrencyForSelectedGacha { get; }
        int NeedCurrencyForSelectedGacha { get; }
        int SelectedGachaCount { get; }
        string BannerImageResourceID { get; }
        GachaTimesType GachaTimesType { get; }
        /// <summary>
        /// One call sets all six values exposed by the getters above, with parameters in the same
        /// order as those getters.
        /// </summary>
        void SetSelectedGachaPopupData(GachaCurrencyType gachaCurrencyType, int haveCurrency, int needCurrency, int gachaCount, string bannerImageResourceID, GachaTimesType gachaTimesType);
    }
}
