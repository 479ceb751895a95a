/*
 * Composes the evolution page from the select and confirm view models. TransitionToConfirmPage and
 * ReturnSelectBaseChara emit Unit only to tell the view to switch between those two steps.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.SubTutorial;
using UniRx;

namespace UI.Scripts.Interfaces.Character.Evolution
{
    public interface ICharacterEvolutionViewModel
    {
        ICategoryPlateViewModel CategoryPlateViewModel { get; }

        ISubTutorialInvokerViewModel SubTutorialInvokerViewModel { get; }

        ICharacterEvolutionSelectViewModel SelectViewModel { get; }

        ICharacterEvolutionConfirmViewModel ConfirmViewModel { get; }

        IObservable<Unit> TransitionToConfirmPage { get; }
        
        IObservable<Unit> ReturnSelectBaseChara { get; }
    }
}
