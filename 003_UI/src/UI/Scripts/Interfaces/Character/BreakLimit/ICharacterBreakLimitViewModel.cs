/*
 * Top-level break-limit page, built from the category plate, the sub-tutorial invoker, the
 * character picker and the detail panel, plus animation signals for the view.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.SubTutorial;
using UniRx;

namespace UI.Scripts.Interfaces.Character.BreakLimit
{
    public interface ICharacterBreakLimitViewModel
    {
        ICategoryPlateViewModel CategoryPlateViewModel { get; }

        ISubTutorialInvokerViewModel SubTutorialInvokerViewModel { get; }

        IBreakLimitSelectCharacterViewModel BreakLimitSelectCharacterViewModel { get; }

        IBreakLimitCharacterDetailViewModel BreakLimitCharacterDetailViewModel { get; }

        #region SubConductor

        /// <summary>
        /// Each of the nine PlayAnimation streams emits Unit, so it carries no data and only tells
        /// the view when to play a transition. Several of them come as a step and its Cancel
        /// counterpart.
        /// </summary>
        IObservable<Unit> PlayAnimationPageIn { get; }
        
        IObservable<Unit> PlayAnimationBaseSelect { get; }
        
        IObservable<Unit> PlayAnimationBaseSelectCancel { get; }

        IObservable<Unit> PlayAnimationBeforeMaterialSelect { get; }
        
        IObservable<Unit> PlayAnimationMaterialSelect { get; }

        IObservable<Unit> PlayAnimationNoMaterial { get; }
        
        IObservable<Unit> PlayAnimationNoMaterialCancel { get; }

        IObservable<Unit> PlayAnimationConfirm { get; }
        
        IObservable<Unit> PlayAnimationConfirmCancel { get; }
        
        #endregion
    }
}
