/*
 * Holds the text and item data for an effect confirmation display: title and subtitle, effect name
 * and value, the required-item and missing-item messages, the cell's condition type, and three
 * required-item group view models. All of these are set once in the constructor and cannot be
 * changed from outside. OnClickEvent pushes this instance through
 * EffectConfirmationOpenObservable, so a subscriber receives the whole model in one value and
 * needs no other lookup.
 */
using UI.Scripts.Interfaces.RelicEnhancers;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.RelicEnhancers
{
    public class EffectConfirmationViewModel : IEffectConfirmationViewModel
    {
        public EffectConfirmationViewModel(string titleText, string subTitleText, string effectName, string effectValue,
            string requiredItemText, string requiredMissingText, EnhancerConditionCellType cellConditionType, IRequiredItemsBaseViewModel requiredItemsGroup0,
            IRequiredItemsBaseViewModel requiredItemsGroup1, IRequiredItemsBaseViewModel requiredItemsGroup2)
        {
            TitleText = titleText;
            SubTitleText = subTitleText;
            EffectName = effectName;
            EffectValueText = effectValue;
            RequiredItemText = requiredItemText;
            RequiredItemMissingText = requiredMissingText;
            CellConditionType = cellConditionType;
            // The three groups are stored as given, and this class does not check any of them for
            // null.
            RequiredItemsGroup0 = requiredItemsGroup0;
            RequiredItemsGroup1 = requiredItemsGroup1;
            RequiredItemsGroup2 = requiredItemsGroup2;
        }

        public IRequiredItemsBaseViewModel RequiredItemsGroup0 { get; private set; }
        public IRequiredItemsBaseViewModel RequiredItemsGroup1 { get; private set; }
        public IRequiredItemsBaseViewModel RequiredItemsGroup2 { get; private set; }
        
        public string TitleText { get; private set; }
        public string SubTitleText { get; private set; }
        public string EffectName { get; private set; }
        public string EffectValueText { get; private set; }
        public string RequiredItemText { get; private set; }
        public string RequiredItemMissingText { get; private set; }
        public EnhancerConditionCellType CellConditionType { get; private set; }

        private Subject<IEffectConfirmationViewModel> _effectConfirmationSubject =
            new Subject<IEffectConfirmationViewModel>();

        public IObservable<IEffectConfirmationViewModel> EffectConfirmationOpenObservable =>
            _effectConfirmationSubject;

        /// <summary>
        /// Only subscribers present at the moment of the call receive this model, because a Subject
        /// does not replay earlier values to later subscribers.
        /// </summary>
        public void OnClickEvent()
        {
            _effectConfirmationSubject.OnNext(this);
        }
    }
}
