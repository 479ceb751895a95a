/*
 * Drives the whole enhance flow in one contract, grouped by step. The base-character list comes
 * with sort controls. Material selection comes with level, exp and gold previews. Confirmation
 * comes with the chosen materials. The Transition streams emit Unit only to tell the view which
 * step to show, and the OnClick methods are the view's way back in.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.SubTutorial;
using UI.Scripts.PageViewModels.Character.Enhance;
using UniRx;

namespace UI.Scripts.Interfaces.Character.Enhance
{
    public interface ICharacterEnhanceViewModel
    {
        ICategoryPlateViewModel CategoryPlate { get; }

        ISubTutorialInvokerViewModel SubTutorialInvoker { get; }

        IPlusButtonViewModel PlusButton { get; }

        IObservable<string> PageName { get; }
        IObservable<int> CurrentHavingCharacterCount { get; }
        IObservable<int> MaxCharacterCapacity { get; }
        IObservable<List<ICommonCharacterThumbnailViewModel>> ShowCharacterList { get; }
        void OnClickSortButton();
        void OnClickSortOrder(SortOrder sortOrder);
        IObservable<SortOrder> SortOrder { get; }
        IObservable<string> SortName { get; }

        #region MaterialSelect

        IObservable<Unit> TransitionMaterialSelectPage { get; }

        IObservable<BaseCharacterParameter> BaseCharacterInfomation { get; }

        IObservable<string> AfterLevel { get; }

        IObservable<bool> IsLevelMax { get; }

        /// <summary>
        /// Exp progress comes as a float, unlike NeedExp and AcquisitionExp, which are int counts.
        /// </summary>
        IObservable<float> ExpRate { get; }

        IObservable<int> NeedExp { get; }

        IObservable<int> AcquisitionExp { get; }

        /// <summary>
        /// The gold cost arrives as text, like AfterLevel, so formatting stays with the
        /// implementer.
        /// </summary>
        IObservable<string> RequireGoldGold { get; }

        IObservable<bool> IsSelectAnyMaterial { get; }

        void OnClickReselectBase();

        void OnClickMaterialSelectReset();

        void OnClickMaterialSelectDecide();

        #endregion

        #region Confirm

        IObservable<Unit> TransitionConfirmPage { get; }

        IObservable<List<ICommonCharacterThumbnailViewModel>> MaterialCharacterList { get; }

        void OnClickConfirmCancel();

        void OnClickEnhance();

        #endregion
        
        #region Common

        IObservable<Unit> TransitionBaseCharacterList { get; }
        
        #endregion
    }
}
