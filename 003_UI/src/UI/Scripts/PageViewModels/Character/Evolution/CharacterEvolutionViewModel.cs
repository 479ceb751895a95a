/*
 * Root view model of the character evolution page. It creates its child view models on each access
 * around the one shared state store, so the select list, confirm screen and page-switch streams
 * all see the same state. Page switching is driven by store streams rather than by direct calls.
 */
using Program.Scripts.Domains.Character.Evolution;
using UI.Scripts.Interfaces.Character.Evolution;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.SubTutorial;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Character.Evolution
{
    public class CharacterEvolutionViewModel : ICharacterEvolutionViewModel
    {
        private readonly CharacterEvolutionStateStore _stateStore;

        public CharacterEvolutionViewModel(CharacterEvolutionStateStore stateStore)
        {
            _stateStore = stateStore;
        }

        public ICategoryPlateViewModel CategoryPlateViewModel => new CategoryPlateViewModel("キャラ進化");

        public ISubTutorialInvokerViewModel SubTutorialInvokerViewModel =>
            new SubTutorialInvokerViewModel(SubTutorialPage.CharacterEvolution);

        public ICharacterEvolutionSelectViewModel SelectViewModel => new CharacterEvolutionSelectViewModel(_stateStore);
        public ICharacterEvolutionConfirmViewModel ConfirmViewModel => new CharacterEvolutionConfirmViewModel(_stateStore);
        /// <summary>
        /// Each non-null evolution information the store emits becomes a Unit signal to show the
        /// confirm page. Null values, such as those following a cleared selection, are dropped.
        /// </summary>
        public IObservable<Unit> TransitionToConfirmPage =>
            _stateStore.SelectCharaEvolutionInformation.Where(x => x != null).AsUnitObservable();


        /// <summary>
        /// Carries the signal that the confirm view model's cancel button emits.
        /// </summary>
        public IObservable<Unit> ReturnSelectBaseChara => _stateStore.ReturnToSelectPage;
    }
}
