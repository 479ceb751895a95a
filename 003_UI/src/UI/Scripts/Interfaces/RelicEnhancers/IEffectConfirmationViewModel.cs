/*
 * Supplies the effect confirmation panel for a cell: title and subtitle, effect name and value
 * texts, text for required items and for missing ones, three required-item groups and the cell's
 * condition. EffectConfirmationOpenObservable emits the view model itself, so a subscriber gets
 * the whole panel in one value.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.RelicEnhancers
{
    public interface IEffectConfirmationViewModel
    {
        public IRequiredItemsBaseViewModel RequiredItemsGroup0 { get; }
        public IRequiredItemsBaseViewModel RequiredItemsGroup1 { get; }
        public IRequiredItemsBaseViewModel RequiredItemsGroup2 { get; }
        public string TitleText { get; }
        public string SubTitleText { get; }
        public string EffectName { get; }
        public string EffectValueText { get; }
        public string RequiredItemText { get; }
        public string RequiredItemMissingText { get; }
        public EnhancerConditionCellType CellConditionType { get; }
        public IObservable<IEffectConfirmationViewModel> EffectConfirmationOpenObservable { get; }
        public void OnClickEvent();
    }
}
