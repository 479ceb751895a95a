/*
 * Wraps each stream element in a short loading indicator: the indicator starts when the element
 * arrives and before action runs, and it ends as each result from action comes through, after
 * which only that result is passed on.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Loading
{
	public static class ObservableLoadTransitionExtensions
	{
		public static IObservable<TResult> DoWithShortLoadingTransition<T, TResult>(this IObservable<T> stream, System.Func<T, IObservable<TResult>> action)
		{
			return stream
				.SelectMany(val => Observable.Return(LoadingShortTransition.StartLoading(true))
														 .SelectMany(loadingObject => action(val)
																				   .Select(result => new { loadingObject, result })
												 )
							 )
							 .Do(obj =>
							 {
								 // Reached only when action emits a value, so an action that
								 // completes empty or errors never gets here.
								 LoadingShortTransition.EndLoading(obj.loadingObject);
							 }
							 )
							 .Select(obj => obj.result);
		}
	}
}
