/*
 * Contract for the main page of a limited-quest event: background, title, character and period
 * images, a BGM id, story cards, key and currency items, and navigation buttons, three of which
 * carry an exclamation marker. Every member is a plain value except Watch, the only observable,
 * which emits the view model type itself.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.Interfaces.EventLimitedQuest
{
    public interface ILimitedQuestMainViewModel
    {
        string BgmResourceID { get; }
        List<ILockableStoryCardViewModel> Stories { get; }
        IItemViewModel KeyItem { get; }
        IItemViewModel CurrencyItem { get; }
        IButtonViewModel HowToPlayButton { get; }
        IButtonViewModel EventQuestButton { get; }
        IButtonWithExclamationViewModel LimitedQuestButton { get; }
        IButtonWithExclamationViewModel MissionButton { get; }
        IButtonWithExclamationViewModel ShopButton { get; }
        IImageViewModel Background { get; }
        IImageViewModel Title { get; }
        IImageViewModel Character { get; }
        IImageViewModel LootPeriodDate { get; }
        IImageViewModel PlayPeriodDate { get; }

        IPageEnterViewModel OnPageEnter { get; }

        IObservable<ILimitedQuestMainViewModel> Watch();
    }
}
