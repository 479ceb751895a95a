/*
 * Carries an item's icon, name, amount and visibility for display, filled from raw values, an
 * EventItem or a TradeItem. Each public constructor wraps the resource ID in an ImageViewModel.
 */
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Shop.Currency;
using UniRx;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class ItemViewModel : IItemViewModel
    {
        /// <summary>
        /// Leaves every property unset so that subclasses such as PresentViewModel can fill them
        /// through the protected setters.
        /// </summary>
        protected ItemViewModel()
        {
        }

        public ItemViewModel(string resourceID, string name, int amount, bool isVisible = true)
        {
            Icon = new ImageViewModel(resourceID);
            Name = name;
            Amount = amount;
            IsVisible = isVisible;
        }

        public ItemViewModel(EventItem eventItem, bool isVisible = true)
        {
            Icon = new ImageViewModel(eventItem.ResourceID);
            Name = eventItem.Name;
            Amount = eventItem.Amount;
            IsVisible = isVisible;
        }

        public ItemViewModel(TradeItem tradeItem, bool isVisible = true)
        {
            Icon = new ImageViewModel(tradeItem.ResourceID);
            // A trade item supplies no name here, so the name is an empty string.
            Name = string.Empty;
            Amount = tradeItem.Amount;
            IsVisible = isVisible;
        }

        public bool IsVisible { get; protected set; }
        public IImageViewModel Icon { get; protected set; }
        public string Name { get; protected set; }
        public int Amount { get; protected set; }
    }
}
