/*
 * Groups the sort view model and four filter view models behind one object, forwarding reset and
 * change presses to each of the five in a fixed order. After forwarding a change, it publishes
 * itself on a BehaviorSubject. Because that subject is seeded with this instance at construction,
 * a new subscriber receives the current object at once and again after each change. Reset presses
 * are forwarded but not published on that subject.
 */
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter
{
    public class CharacterSortFilterViewModel : ICharacterSortFilterViewModel
    {
        /// <summary>
        /// Takes child view models that are already built; the sort type of the passed sort view
        /// model is overwritten with Default.
        /// </summary>
        public CharacterSortFilterViewModel(ICharacterSortViewModel characterSortViewModel,
            ICharacterAffiliationWorldFilterViewModel characterAffiliationWorldFilterViewModel,
            ICharacterGradeFilterViewModel characterGradeFilterViewModel,
            ICharacterAttributeFilterViewModel characterAttributeFilterViewModel,
            ICharacterAbilityTypeViewModel characterAbilityTypeViewModel
            )
        {
            CharacterSortViewModel = characterSortViewModel;
            CharacterAffiliationWorldFilterViewModel = characterAffiliationWorldFilterViewModel;
            CharacterGradeFilterViewModel = characterGradeFilterViewModel;
            CharacterAttributeFilterViewModel = characterAttributeFilterViewModel;
            CharacterAbilityTypeViewModel = characterAbilityTypeViewModel;

            CharacterSortViewModel.SortType = CharacterSortType.Default;
            _onClickChangeButtonSubject = new BehaviorSubject<ICharacterSortFilterViewModel>(this);
        }

        /// <summary>
        /// Builds fresh default child view models itself, then applies the same Default sort type
        /// and subject setup as the other constructor.
        /// </summary>
        public CharacterSortFilterViewModel()
        {
            CharacterSortViewModel = new CharacterSortViewModel();
            CharacterAffiliationWorldFilterViewModel = new CharacterAffiliationWorldFilterViewModel();
            CharacterGradeFilterViewModel = new CharacterGradeFilterViewModel();
            CharacterAttributeFilterViewModel = new CharacterAttributeFilterViewModel();
            CharacterAbilityTypeViewModel = new CharacterAbilityTypeViewModel();

            CharacterSortViewModel.SortType = CharacterSortType.Default;
            _onClickChangeButtonSubject = new BehaviorSubject<ICharacterSortFilterViewModel>(this);
        }

        public ICharacterSortViewModel CharacterSortViewModel { get; }
        public ICharacterAffiliationWorldFilterViewModel CharacterAffiliationWorldFilterViewModel { get; }
        public ICharacterGradeFilterViewModel CharacterGradeFilterViewModel { get; }
        public ICharacterAttributeFilterViewModel CharacterAttributeFilterViewModel { get; }
        public ICharacterAbilityTypeViewModel CharacterAbilityTypeViewModel { get; }

        public void OnClickResetButton()
        {
            CharacterSortViewModel.OnClickResetButton();
            CharacterAffiliationWorldFilterViewModel.OnClickResetButton();
            CharacterGradeFilterViewModel.OnClickResetButton();
            CharacterAttributeFilterViewModel.OnClickResetButton();
            CharacterAbilityTypeViewModel.OnClickResetButton();
        }

        /// <summary>
        /// The children handle the press before the subject emits, so subscribers that read the
        /// sort and filter state see it after every child has processed the change.
        /// </summary>
        public void OnClickChangeButton()
        {
            CharacterSortViewModel.OnClickChangeButton();
            CharacterAffiliationWorldFilterViewModel.OnClickChangeButton();
            CharacterGradeFilterViewModel.OnClickChangeButton();
            CharacterAttributeFilterViewModel.OnClickChangeButton();
            CharacterAbilityTypeViewModel.OnClickChangeButton();

            _onClickChangeButtonSubject.OnNext(this);
        }

        /// <summary>
        /// Created in both constructors rather than at its declaration, because its seed value is
        /// this instance and a field initializer cannot refer to this.
        /// </summary>
        private readonly BehaviorSubject<ICharacterSortFilterViewModel> _onClickChangeButtonSubject;

        public IObservable<ICharacterSortFilterViewModel> OnClickChangeButtonAsObservable()
        {
            return _onClickChangeButtonSubject;
        }
    }
}
