/*
 * A tutorial step that loads one of four scenes and can then play a tutorial page transition bound
 * to the tutorial view model. Run looks up the scene loader and transition factory in two static
 * tables, first starting a short loading screen when asked. It completes after the last emission
 * of the chained streams.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UniRx;
using UnityEngine.SceneManagement;

namespace Tutorial
{
    [Serializable]
    public class Navigate : TutorialAction
    {
        public enum Scenes
        {
            PlayMovie,
            TutorialPages,
            TutorialBattle,
            OutGame
        }

        public enum Transitions
        {
            None,
            TutorialPageEmpty,
            TutorialPageMyPage,
            TutorialPageGacha,
            TutorialBattle
        }

        public Scenes Scene;
        public Transitions Transition;
        public bool ShowShortLoading;

        /// <summary>
        /// Each Scenes value maps to a loader, so the lookup in Run finds one for any defined
        /// value.
        /// </summary>
        private static Dictionary<Scenes, Func<IObservable<Unit>>> _sceneLoaders =
            new Dictionary<Scenes, Func<IObservable<Unit>>>
            {
                {Scenes.PlayMovie, SceneDirector.LoadPlayMovieScene},
                {Scenes.TutorialPages, SceneDirector.LoadTutorialOutGameScene},
                {Scenes.TutorialBattle, SceneDirector.LoadTutorialInGameScene},
                {Scenes.OutGame, SceneDirector.LoadOutGameScene},
            };

        /// <summary>
        /// None has no entry, which Run treats as loading the scene only.
        /// </summary>
        private static Dictionary<Transitions, Func<ITutorialPageTransition>> _transitions =
            new Dictionary<Transitions, Func<ITutorialPageTransition>>
            {
                {
                    Transitions.TutorialPageEmpty,
                    () => PageRouter.Instance.GetTransition<TutorialPageTransition>()
                },
                {
                    Transitions.TutorialPageMyPage,
                    () => PageRouter.Instance.GetTransition<TutorialPageMyPageTransition>()
                },
                {
                    Transitions.TutorialPageGacha,
                    () => PageRouter.Instance.GetTransition<TutorialPageGachaTransition>()
                },
                {
                    Transitions.TutorialBattle,
                    () => PageRouter.Instance.GetTransition<TutorialBattleTransition>()
                }
            };

        public Navigate()
        {
            Type = TutorialActionType.Navigate;
        }

        public override IObservable<Unit> Run(TutorialViewModel viewModel)
        {
            if (ShowShortLoading)
                LoadingShortTransition.StartLoading(false);

            return _sceneLoaders[Scene]()
                .Where(_ => _transitions.ContainsKey(Transition))
                .SelectMany(_ =>
                {
                    var transition = _transitions[Transition]();
                    // A fresh transition is requested from PageRouter for each loader emission and
                    // bound to the view model before it runs.
                    transition.Bind(viewModel);

                    return PageRouter.Instance
                        .Transition(transition as PageTransition);
                })
                .AsUnitObservable()
                .LastOrDefault();
        }

        public override IObservable<Unit> Finish(TutorialViewModel viewModel)
        {
            return Observable.ReturnUnit();
        }
    }
}
