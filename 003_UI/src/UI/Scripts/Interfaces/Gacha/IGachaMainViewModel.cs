/*
 * Contract for the main gacha page. It exposes the category plate, main-currency and gold headers,
 * and lists of goods types, pickup info, gacha visuals and emission-rate view models, along with
 * the banner scroll. PickupSlideStatus streams the pickup slide state, and ResetPickUpIndex resets
 * the index. GetCurrentBannerImageResourceID looks up a banner by number.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.GachaCategory;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Gacha
{
    public interface IGachaMainViewModel
    {
        ICategoryPlateViewModel CategoryPlateViewModel { get; }
        IHavePointHeaderAViewModel HavePointHeaderMainCurrency { get; }
        IHavePointHeaderGoldViewModel HavePointHeaderGold { get; }
        /// <summary>
        /// Each entry is an array, so one position can hold several GoodsType values.
        /// </summary>
        List<GoodsType[]> GachaType { get; }
        List<PickupInformation> PickUpInfo { get; }
        List<IGachaVisualViewModel> GachaVisual { get; }
        List<IEmissionRateViewModel> EmissionRateViewModels { get; }
        IGachaBannerScrollViewModel GachaBannerScrollViewModel { get; }

        void OnClickEmissionRateButton(IEmissionRateViewModel emissionRateID);

        IObservable<PickupSlideStatus> PickupSlideStatus { get; }

        void ResetPickUpIndex();
        void CleanUp();
        string GetCurrentBannerImageResourceID(int currentNumber);
    }
}
