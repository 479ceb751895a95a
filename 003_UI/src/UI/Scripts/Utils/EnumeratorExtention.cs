/*
 * Wraps coroutines so exceptions from MoveNext go to a callback instead of escaping, with optional
 * cancellation checked between steps, and waits for several coroutines at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace UI.Scripts.Utils
{
	public static class EnumeratorExtention
	{
		public static IEnumerator ToSafeEnumerator(this IEnumerator source, Action<Exception> onError, CancellationToken cancel = default(CancellationToken))
		{
			if (cancel.IsCancellationRequested) yield break;

			var hasValue = false;
			object current = null;

			do
			{
				try
				{
					// C# forbids yield return inside a try with a catch, so only MoveNext is
					// guarded and the value is yielded outside it.
					hasValue = source.MoveNext();
				}
				catch (Exception e)
				{
					try
					{
						onError(e);
					}
					finally
					{
						var d = source as IDisposable;
						if (d != null) d.Dispose();
					}
					// After an error the source is disposed and the wrapper ends without
					// rethrowing.
					break;
				}
				if (hasValue)
				{
					current = source.Current;
					yield return current;
				}
			} while (hasValue && !cancel.IsCancellationRequested);
		}
		
		public static IEnumerator ToSafeEnumerator<TResult>(this IEnumerator source, Action<TResult> onSuccess, Action<Exception> onError, CancellationToken cancel = default(CancellationToken))
		{
			if (cancel.IsCancellationRequested) yield break;

			var hasValue = false;
			object current = null;

			do
			{
				try
				{
					hasValue = source.MoveNext();
				}
				catch (Exception e)
				{
					try
					{
						onError(e);
					}
					finally
					{
						var d = source as IDisposable;
						if (d != null) d.Dispose();
					}
					yield break;
				}
				if (hasValue)
				{
					current = source.Current;
					yield return current;
				}
			} while (hasValue && !cancel.IsCancellationRequested);

			if (cancel.IsCancellationRequested) yield break;

			TResult result;
			try
			{
				// The result is the last value the source yielded; a failed cast ends silently
				// with neither callback, and a source that yielded nothing casts null.
				result = (TResult)current;
			}
			catch (Exception)
			{
				var d = source as IDisposable;
				if (d != null) d.Dispose();
				yield break;
			}


			try
			{
				onSuccess(result);
			}
			finally
			{
				var d = source as IDisposable;
				if (d != null) d.Dispose();
			}
		}

		public static IEnumerator WaitAll(this IEnumerable<IEnumerator> coroutines, CancellationToken cancel = default(CancellationToken))
		{
			if (cancel.IsCancellationRequested) yield break;
			
			// All coroutines run concurrently and this yields until every one has finished or
			// cancel fires.
			yield return coroutines.Select(co => Observable.FromCoroutine(c => co)).WhenAll().ToYieldInstruction(cancel);
		}
	}
}
