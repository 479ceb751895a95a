/*
 * Starts the page-out animation through the view model. The step completes when that animation
 * first emits, or when it completes without emitting.
 */
using UI.Scripts.Route;
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class WaitForPageOutAnimation : TutorialAction
    {
        public WaitForPageOutAnimation()
        {
            Type = TutorialActionType.WaitForPageOutAnimation;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel)
        {
            // FirstOrDefault still yields a Unit if the animation observable completes empty.
            return viewModel.PlayPageOutAnimation().FirstOrDefault();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel)
        {
            return UniRx.Observable.ReturnUnit();
        }
    }
}
