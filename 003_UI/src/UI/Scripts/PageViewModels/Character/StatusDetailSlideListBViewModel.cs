/*
 * Supplies the profile side of a character detail view. Flavor fields are read straight from the
 * wrapped CharacterDetail on every access, and a story button opens the character's episode
 * reading page. When the button is pressed in the in-game scene, it first loads the out-game scene
 * behind a short loading screen and only then transitions.
 */
using System;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Flavor.Relic;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UniRx;
using UnityEngine.SceneManagement;

namespace UI.Scripts.PageViewModels.Character
{
    public class StatusDetailSlideListBViewModel : IStatusDetailSlideListBViewModel
    {
        private CharacterDetail _character;

        public StatusDetailSlideListBViewModel(CharacterDetail character)
        {
            _character = character;
        }


        public string Graduate => _character.Flavor.Graduate.Value;

        public string Affiliation => _character.Character.Spec.Affiliation.Value;

        public Program.Scripts.Domains.Character.Flavor.Text Flavor => _character.Flavor.Text;

        public Relic Relic => _character.Flavor.Relic;

        /// <summary>
        /// The story is readable only at rarity 3 or above; for example, rarity 2 gives false.
        /// </summary>
        public bool CanReadStory => _character.Character.Group.Rarity.Value >= 3;

        public void OnStoryButton()
        {
            var currentScene = SceneManager.GetActiveScene();
            // Any scene name other than the two listed leaves the button without effect.
            switch (currentScene.name)
            {
                case "OutGame":
                    TransitionToEpisodeReading();
                    break;
                case "InGame":
                    var shortLoadingObject = PageTransitions.LoadingShortTransition.StartLoading(true);
                    // The loading overlay ends and the transition runs only in the completion
                    // callback, so the episode page opens after the out-game scene has finished
                    // loading.
                    SceneDirector.LoadOutGameSceneWithoutClearCurrentPage()
                        .DoOnCompleted(() =>
                        {
                            PageTransitions.LoadingShortTransition.EndLoading(shortLoadingObject);
                            TransitionToEpisodeReading();
                        })
                        .Subscribe();
                    break;
            }
        }

        private void TransitionToEpisodeReading()
        {
            // Popups are closed before the page transition, and the transition is bound to the
            // character's group ID before it is started, so the ID is already set when it runs.
            PopupController.Instance.CloseAllStartAsCoroutine();
            var transition = PageRouter.Instance.GetTransition<EpisodeReadingTransition>();
            transition.Bind(_character.Character.Group.GroupID);
            TransitionController.Instance.Transition(transition);
        }
    }
}
