/*
 * Wraps a Stack<T> with subjects that report pushes, pops and count changes; each Push or Pop
 * first sends the new count, then a Pair describing the change.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Utils
{
	/// <summary>
	/// UniRxに組み込みで存在する ReactiveCollection に Stackがないため、
	/// ReactiveStackとして用意
	/// </summary>
	public class ReactiveStack<T> : IDisposable
	{
		Stack<T> _stack;
		Subject<Pair<T>> _observePushSubject;
		Subject<Pair<T>> _observePopSubject;
		Subject<int> _observeCountChangedSubject;

		public ReactiveStack()
		{
			_stack = new Stack<T>();
			_observePushSubject = new Subject<Pair<T>>();
			_observePopSubject = new Subject<Pair<T>>();
			_observeCountChangedSubject = new Subject<int>();
		}

		public void Push(T item)
		{
			if (item == null)
			{
				throw new ArgumentException("引数が null です");
			}

			T prev = default(T);
			try
			{
				// On an empty stack Peek throws InvalidOperationException, which is swallowed so
				// prev stays default; the push and both notices run in finally either way.
				prev = this.Peek();
			}
			catch (InvalidOperationException){}
			finally
			{
				_stack.Push(item);

				_observeCountChangedSubject.OnNext(_stack.Count);
				_observePushSubject.OnNext(new Pair<T>(prev, item));
			}
		}

		public T Peek()
		{
			return _stack.Peek();
		}

		public T Pop()
		{
			// Popping an empty stack throws InvalidOperationException before any notice is sent.
			var val = _stack.Pop();
			_observeCountChangedSubject.OnNext(_stack.Count);

			try
			{
				// The pair holds the popped item and the new top, or default when the stack became
				// empty.
				_observePopSubject.OnNext(new Pair<T>(val, this.Peek()));
			}
			catch (InvalidOperationException){
				_observePopSubject.OnNext(new Pair<T>(val, default(T)));
			}

			return val;
		}

		public IObservable<Pair<T>> ObservePush()
		{
			return _observePushSubject;
		}

		public IObservable<Pair<T>> ObservePop()
		{
			return _observePopSubject;
		}

		public IObservable<int> ObserveCountChanged(bool notifyCurrentValue = false)
		{
			if (notifyCurrentValue)
			{
				return _observeCountChangedSubject
					.StartWith(() => _stack.Count);
			}
			else
			{
				return _observeCountChangedSubject;
			}
		}

		public int Count()
		{
			return _stack.Count;
		}

		public void Dispose()
		{
			_observePushSubject.Dispose();
			_observePopSubject.Dispose();
			_observeCountChangedSubject.Dispose();
		}
	}
}
