/*
 * Abstract ScriptableObject base holding the loading-screen prefab, a log switch and the page
 * instance, all open to subclasses.
 */
using UnityEngine;
namespace UI.Scripts.PageTransitions
{
	public abstract class LoadingTransition : ScriptableObject
	{
		[SerializeField, Header("ローディング画面のprefab")]
		protected GameObject _pagePrefab;

		[SerializeField, Header("ローディング状態のログの出力")]
		protected bool _displayLog;

		protected GameObject _pageInstance;
	}
}
