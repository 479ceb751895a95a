/*
 * Plays a tutorial story scenario through the adventure controller, passing in the player's name
 * first. The step completes on the first episode-end signal after the scenario starts.
 */
using Adventure.Scripts;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    [System.Serializable]
    public class PlayADV : TutorialAction
    {
        public int StoryNumber;

        public PlayADV()
        {
            Type = TutorialActionType.PlayADV;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel)
        {
            SingletonMonoBehaviour<AdvController>.Instance.SetPlayerNameParameter(viewModel.UserName);
            // Puts the global time scale back to normal speed before playback. Finish does not
            // restore the previous value.
            Time.timeScale = 1f;
            // StoryNumber is passed as its decimal string. First ends the step on the first
            // EndEpisodeObservable value and unsubscribes.
            return SingletonMonoBehaviour<AdvController>.Instance.StartPlayTutorialScenario(StoryNumber.ToString(), false)
                .SelectMany(_ => SingletonMonoBehaviour<AdvController>.Instance.EndEpisodeObservable)
                .First();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel)
        {
            return UniRx.Observable.ReturnUnit();
        }
    }
}
