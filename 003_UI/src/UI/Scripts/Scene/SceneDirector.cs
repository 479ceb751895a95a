/*
 * Switches Unity scenes and, for some targets, opens a page once the new scene has loaded. The
 * generic and transition-taking loaders run as coroutines that are subscribed immediately and not
 * returned. The other loaders return an observable that emits when loading ends. Out-game loads
 * reset Time.timeScale to 1.
 */
using System.Collections;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace UI.Scripts.Scene
{
	public static class SceneDirector
	{
		public static void LoadInGameScene<T>() where T : PageTransition
		{
			Observable.FromCoroutine(_ => LoadSceneAndPage<T>("InGame")).Subscribe();
		}
		public static void LoadInGameScene(PageTransition transition)
		{
			Observable.FromCoroutine(_ => LoadScene("InGame", transition)).Subscribe();
		}
		public static void LoadOutGameScene<T>() where T : PageTransition
		{
			// Time scale returns to 1 only after the coroutine completes, which is after the page
			// transition has been requested.
			Observable.FromCoroutine(_ => LoadSceneAndPage<T>("OutGame")).Subscribe((_ => Time.timeScale = 1f));
		}
		public static void LoadOutGameSceneAndSubPage<T>(CommonSubPageTransition transition) where T : PageTransition
		{
			Observable.FromCoroutine(_ => LoadSceneAndSubPage<T>("OutGame", transition)).Subscribe();
		}
		public static IObservable<Unit> LoadOutGameScene()
		{
			return LoadScene("OutGame").Do((_ => Time.timeScale = 1f));
		}
		public static IObservable<Unit> LoadOutGameSceneWithoutClearCurrentPage()
		{
			return LoadScene("OutGame", false).Do((_ => Time.timeScale = 1f));
		}
		public static IObservable<Unit> LoadPlayMovieScene()
		{
			return LoadScene("PlayMovie");
		}
		public static IObservable<Unit> LoadTutorialInGameScene()
		{
			return LoadScene("TutorialInGame");
		}
		public static IObservable<Unit> LoadTutorialOutGameScene()
		{
			return LoadScene("TutorialOutGame");
		}
		private static IObservable<Unit> LoadScene(string sceneName, bool shouldClearCurrentPage = true)
		{
			if (SceneManager.GetActiveScene().name == sceneName)
			{
				return Observable.Return(Unit.Default);
			}
			if (shouldClearCurrentPage)
			{
				SingletonMonoBehaviour<PageRouter>.Instance.ClearCurrentPage();
			}
			// Touch effects stay paused while loading and resume as the operation emits; Last
			// reduces the result to one value after completion.
			SingletonMonoBehaviour<TouchEffectController>.Instance.Pause();
			return SceneManager.LoadSceneAsync(sceneName).AsObservable().AsUnitObservable<AsyncOperation>()
				.Do((_ => SingletonMonoBehaviour<TouchEffectController>.Instance.Resume()))
				.Last();
		}
		private static IEnumerator LoadSceneAndPage<T>(string sceneName) where T : PageTransition
		{
			// The page transition is requested only after the scene load finishes.
			yield return SceneManager.LoadSceneAsync(sceneName);
			SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<T>(false);
		}
		private static IEnumerator LoadSceneAndSubPage<T>(string sceneName, CommonSubPageTransition transition) where T : PageTransition
		{
			yield return SceneManager.LoadSceneAsync(sceneName);
			SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<T>(false);
			SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
		}
		private static IEnumerator LoadScene(string sceneName, PageTransition transition)
		{
			yield return SceneManager.LoadSceneAsync(sceneName);
			// The coroutine waits for the transition itself to finish before it ends.
			yield return SingletonMonoBehaviour<PageRouter>.Instance.Transition(transition, false);
		}
		public static bool InBattleScene()
		{
			return SceneManager.GetActiveScene().name == "InGame";
		}
	}
}
