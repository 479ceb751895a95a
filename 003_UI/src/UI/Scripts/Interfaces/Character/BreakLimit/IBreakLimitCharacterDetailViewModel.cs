/*
 * Gives the break-limit detail panel as UniRx streams the view subscribes to, and as click
 * handlers it calls back. The base character, the material lists, the selected material and
 * whether the break can run all arrive as observables, so each can push new values after binding.
 */
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Interfaces.Character.BreakLimit
{
    public interface IBreakLimitCharacterDetailViewModel
    {
        IObservable<IBreakLimitCharacterPropertyViewModel> BaseCharaPropertyViewModel { get; }

        /// <summary>
        /// 限界突破時の、レベル上限の変化
        /// </summary>
        IObservable<int> BreakLimitAfterMaxLevel { get; }
        
        IObservable<int> BreakLimitCount { get; }
        
        /// <summary>
        /// The gold cost comes as a string, so any number formatting is left to the implementer.
        /// </summary>
        IObservable<string> RequiredGoldAmount { get; }
        
        IObservable<ISlideListLViewModel> RequireCharacterList { get; }
        
        IObservable<System.Collections.Generic.List<IBreakLimitRequiredMaterialViewModel>> RequiredMaterialList { get; }

        IObservable<ICommonCharacterThumbnailViewModel> SelectMaterialViewModel { get; }
        
        IObservable<bool> CanBreakLimit { get; }

        void ClickReselectBase();
        
        void ClickResetButton();
        
        void ClickCancelButton();
        
        void ClickDetermination();

        void ClickBreakLimit();
    }
}
