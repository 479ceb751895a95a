/*
 * Builds the item detail streams from any item observable, filtering out nulls before projecting
 * the name, description, resource ID and count. It keeps no current value and offers no
 * information action.
 */
using System;
using UniRx;
using Program.Scripts.Domains.Item;
using UI.Scripts.Interfaces.SelectScreen;

namespace UI.Scripts.Parts.SelectScreen
{
    using Item = Program.Scripts.Domains.Item.Item;
    public class SelectItemDetailViewModel : ISelectItemDetailViewModel
    {
        public IObservable<string> Name { get; }
        public IObservable<string> Description { get; }
        public IObservable<string> ResourceID { get; }
        public IObservable<int> AcquisitionNumber { get; }
        public IObservable<Unit> OnSelectedAsObservable { get; }

        public SelectItemDetailViewModel(IObservable<Item> itemStream)
        {
            var updater = itemStream.Where(item => item != null);

            this.OnSelectedAsObservable = updater.AsUnitObservable();
            this.Name = updater.Select(item => item.Name);
            this.Description = updater.Select(item => item.Description);
            this.ResourceID = updater.Select(item => item.ResourceID);
            // The item's own Count is shown here instead of a constant, cast to match the int
            // stream.
            this.AcquisitionNumber = updater.Select(item => (int)item.Count);
        }
    }
}
