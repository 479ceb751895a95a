/*
 * Confirm panel for evolution. The base parameters, the gold cost as an int, the required
 * materials, the CanEvolved flag and a slide list of after-evolution data all come as observables,
 * with cancel and determination handlers.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Character.Evolution;
using UniRx;

namespace UI.Scripts.Interfaces.Character.Evolution
{
    public interface ICharacterEvolutionConfirmViewModel
    {
        IObservable<BaseCharacterParameter> BaseCharaParameter { get; }

        IObservable<int> RequiredGoldAmount { get; }
        
        IObservable<List<ICharacterEvolutionRequierdMaterialViewModel>> RequierdMaterialList { get; }
        
        IObservable<bool> CanEvolved { get; }

        IObservable<ISlideListRViewModel> SlideListRViewModel { get; }

        void OnClickCancelButton();

        void OnClickDeterminationButton();
    }
}
