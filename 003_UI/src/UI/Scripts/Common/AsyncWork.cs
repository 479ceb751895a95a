/*
 * Coroutine extension that shows the short loading layer around a yielded observable, and hides it
 * before rethrowing any error the work produced.
 */
using System.Collections;
using UI.Scripts.PageTransitions;
using UniRx;

namespace UI.Scripts.Common
{
	public static class AsyncWork
	{
		public static IEnumerator WaitingWorksWithLoadingLayer<T>(this ObservableYieldInstruction<T> work)
		{
			LoadingShortTransition.StartLoading();
			yield return work;
			LoadingShortTransition.EndLoading();

			if (work.HasError)
			{
				throw work.Error;
			}
		}
	}
}
