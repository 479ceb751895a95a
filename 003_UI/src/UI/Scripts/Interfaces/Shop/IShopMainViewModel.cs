/*
 * Drives the top shop screen, built from child view models. These are the event button, category
 * plate and banner slide. There are also three held-point headers, for main currency, sub currency
 * and arena coin. Buttons cover main currency purchase, each currency, arena coin and ether.
 * IsDuringEvent flags an event, and NaviCharaViewModel holds the navi character image.
 * UpdateBannerObservable emits a new list of Banner domain objects.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Episode;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IShopMainViewModel
    {
        public IEventButtonViewModel EventButton { get; }
        public ICategoryPlateViewModel CategoryPlate { get; }
        public IBannerSlideAViewModel BannerImage { get; }
        public IHavePointHeaderMainCurrencyViewModel HaveMainCurrency { get; }
        public IHavePointHeaderSubCurrencyViewModel HaveSubCurrency { get; }
        public IHavePointHeaderArenaCoinViewModel HaveArenaCoin { get; }
        public IMainCurrencyPurchaseButtonViewModel MainCurrencyPurchaseButton { get; }
        public IMainCurrencyButtonViewModel MainCurrencyButton { get; }
        public ISubCurrencyButtonViewModel SubCurrencyButton { get; }
        public IArenaCoinButtonViewModel ArenaCoinButton { get; }
        public IEtherButtonViewModel EtherButton { get; }
        public bool IsDuringEvent { get; }
        public IShopNaviCharaViewModel NaviCharaViewModel { get; }
        public IObservable<List<Program.Scripts.Domains.Shop.Banner>> UpdateBannerObservable { get; }
    }
}
