/*
 * Waits for the view model's page-in-animation-finished signal and completes on the first one.
 * Finish does nothing.
 */
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class WaitForPageInAnimation : TutorialAction
    {
        public WaitForPageInAnimation()
        {
            Type = TutorialActionType.WaitForPageInAnimation;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel)
        {
            // First ends the step after one signal and releases the subscription.
            return viewModel.OnPageInAnimationFinished.First();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel)
        {
            return UniRx.Observable.ReturnUnit();
        }
    }
}
