/*
 * Plays the general movie resource once the video manager reports that it is initialized. The step
 * completes after the first playback value.
 */
using UI.Scripts.Video;
using UniRx;

namespace Tutorial
{
    [System.Serializable]
    public class PlayMovie : TutorialAction
    {
        public string ResourceNameGeneral;
        public string ResourceNameR18;

        public PlayMovie()
        {
            Type = TutorialActionType.PlayMovie;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel)
        {
            // If playback completes without emitting, FirstOrDefault still emits one default Unit,
            // so the step still ends.
            return VideoManager.OnInitialized.SelectMany(_ => VideoManager.Instance.Play(ResourceNameGeneral)).FirstOrDefault();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel)
        {
            return UniRx.Observable.ReturnUnit();
        }
    }
}
