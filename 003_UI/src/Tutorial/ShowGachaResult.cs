/*
 * Runs the tutorial gacha animation as one step. It binds itself to the tutorial gacha transition,
 * starts that transition and reacts to each progress value. When the result opens, it shows a
 * fully transparent grey filter, highlights the back and close buttons and puts an arrow on the
 * back button. When the result closes, it clears all of these again.
 */
using System.Collections.Generic;
using UI.Scripts.Route;
using UI.Scripts.Parts;
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class ShowGachaResult : TutorialAction
    {
        const string RETURN_TO_GACHA_BUTTON_NAME = "PageBackButton";
        const string CLOSE_POPUP_BUTTON_NAME = "CloseButton";

        public List<GachaResultCharacter> GachaResultCharacters;

        public ShowGachaResult()
        {
            Type = TutorialActionType.ShowGachaResult;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel)
        {
            TutorialGachaAnimationTransition transition = PopupController.Instance.GetTransition<TutorialGachaAnimationTransition>();
            transition.Bind(this);
            TransitionController.Instance.Transition(transition);
            // LastOrDefault waits until GachaProgress completes, so the step lasts through the
            // whole animation. An empty stream still yields one Unit.
            return transition.GachaProgress.Do(progress => OnChangeProgress(progress, viewModel)).LastOrDefault().AsUnitObservable();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel)
        {
            return UniRx.Observable.ReturnUnit();
        }

        private void OnChangeProgress(TutorialGachaAnimationTransition.Progress progress, TutorialViewModel viewModel)
        {
            if (progress == TutorialGachaAnimationTransition.Progress.GachaResultOpen)
            {
                // Z order 5 with alpha 0 makes the filter active but invisible.
                viewModel.GreyFilterViewModel.ZOrder = 5;
                viewModel.GreyFilterViewModel.Alpha = 0;
                viewModel.GreyFilterViewModel.Active = true;
                viewModel.HighlightViewModels.Add(new HighlightViewModel(RETURN_TO_GACHA_BUTTON_NAME));
                viewModel.HighlightViewModels.Add(new HighlightViewModel(CLOSE_POPUP_BUTTON_NAME));
                viewModel.ArrowIconViewModels.Add(new DrawArrow(RETURN_TO_GACHA_BUTTON_NAME, 0));
                return;
            }
            // Any progress value other than open or close leaves the view model unchanged.
            if (progress == TutorialGachaAnimationTransition.Progress.GachaResultClose)
            {
                // Clear removes every highlight and arrow on the view model, including any added
                // by other steps.
                viewModel.GreyFilterViewModel.Active = false;
                viewModel.HighlightViewModels.Clear();
                viewModel.ArrowIconViewModels.Clear();
            }
        }
    }
}
