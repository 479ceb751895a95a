/*
 * Wraps a default procedure so that registered hooks can run before it, supply its result, or run
 * after it and change the result. The typed Hookable classes only capture their arguments in
 * closures and pass them to HookableBase.Invoke. Invoke creates a numbered HookEvent and runs the
 * before-hooks until one sets a result. It calls the default only if none did, then runs every
 * after-hook, and finally drops hooks that asked to unsubscribe. Each registration returns an
 * IDisposable that removes its hook again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill;
using UniRx;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Hookable
{
	public class Hookable<T1, TResult> : HookableBase<TResult, Func<T1, TResult>, Action<IHookEvent<TResult>, T1>>
	{
		/// <summary>
		/// フックしていない時に行われる動作
		/// </summary>
		public delegate TResult HookTemplate(T1 arg1);

		public Hookable(Func<T1, TResult> defaultProc) : base(defaultProc)
		{
		}

		/// <summary>
		/// The argument is captured in two closures so the base Invoke can run the default and each
		/// hook without knowing the argument count; the two- and three-argument variants below
		/// follow the same pattern.
		/// </summary>
		public TResult Invoke(T1 arg1)
		{
			return Invoke(() => _defaultProc(arg1), (func, newEvent) => { func(newEvent, arg1); });
		}
	}

	public class Hookable<T1, T2, TResult>
		: HookableBase<TResult, Func<T1, T2, TResult>, Action<IHookEvent<TResult>, T1, T2>>
	{
		/// <summary>
		/// フックしていない時に行われる動作
		/// </summary>
		public delegate TResult HookTemplate(T1 arg1, T2 arg2);

		public Hookable(Func<T1, T2, TResult> defaultProc) : base(defaultProc)
		{
		}

		public TResult Invoke(T1 arg1, T2 arg2)
		{
			return base.Invoke(() => _defaultProc(arg1, arg2), (func, newEvent) => { func(newEvent, arg1, arg2); });
		}
	}

	public class Hookable<T1, T2, T3, TResult>
		: HookableBase<TResult, Func<T1, T2, T3, TResult>, Action<IHookEvent<TResult>, T1, T2, T3>>
	{
		/// <summary>
		/// フックしていない時に行われる動作
		/// </summary>
		public delegate TResult HookTemplate(T1 arg1, T2 arg2, T3 arg3);

		public Hookable(Func<T1, T2, T3, TResult> defaultProc) : base(defaultProc)
		{
		}

		public TResult Invoke(T1 arg1, T2 arg2, T3 arg3)
		{
			return Invoke(() => _defaultProc(arg1, arg2, arg3), (func, newEvent) => { func(newEvent, arg1, arg2, arg3); });
		}
	}

	public abstract class HookableBase<TResult, DefaultFunc, HookerFunc>
	{
		public static readonly HookInfo<HookerFunc> OriginalFunc = new HookInfo<HookerFunc>();
		public static readonly HookInfo<HookerFunc> AllFunc = new HookInfo<HookerFunc>();
		/// <summary>
		/// Static fields of a generic class are separate for each closed type, so event numbers
		/// start at 1 and count up independently per combination of type arguments, shared by all
		/// instances of that combination.
		/// </summary>
		private static int _eventNumber = 1;

		protected DefaultFunc _defaultProc;
		protected PrioritizedList<HookInfo<HookerFunc>, IComparable> _hooks;

		protected HookableBase(DefaultFunc defaultProc)
		{
			_defaultProc = defaultProc;
			_hooks = new PrioritizedList<HookInfo<HookerFunc>, IComparable>();
		}

		protected IHookEvent<TResult> NewEvent()
		{
			// Target is the object the default delegate is bound to, or null when it wraps a
			// static method.
			var caller = (_defaultProc as Delegate).Target;
			// HookerInfos is a lazy Select over _hooks, so enumerating it reflects the hooks
			// present at that moment.
			return new HookEvent<TResult, HookerFunc>(_eventNumber++, caller, _hooks.Select(x => x.HookMethod));
		}

		// 標準の動作より前にフックする
		// Listの仕様上 高priorityほど優先度が高い
		public IDisposable HookBefore(ISkillEffectSet effectSet, HookerFunc func)
		{
			// 参照をRemoveできるようにする
			var info = new HookInfo<HookerFunc>()
			{
				HookMethod = func,
				Later = false
			};
			// Removeすると.Disposeを呼ぶのが確定するため .Disposeの制御は.DisposeOnDestroy/.AddToで
			var ret = Disposable.Create(() => { _hooks.Remove(info); });
			// Each call creates a new HookInfo, so registering the same delegate twice gives two
			// entries, each removed only by its own returned disposable.
			_hooks.Add(effectSet.TriggerPriority, info);
			return ret;
		}

		// 標準の動作より後にフックする
		// Listの仕様上 高priorityほど優先度が高い
		public IDisposable HookAfter(ISkillEffectSet effectSet, HookerFunc func)
		{
			// 参照をRemoveできるようにする
			var info = new HookInfo<HookerFunc>()
			{
				HookMethod = func,
				Later = true
			};
			// Removeすると.Disposeを呼ぶのが確定するため .Disposeの制御は.DisposeOnDestroy/.AddToで
			var ret = Disposable.Create(() => { _hooks.Remove(info); });
			// Later is true here, which moves the hook into Invoke's second pass, after the result
			// is settled.
			_hooks.Add(effectSet.TriggerPriority, info);
			return ret;
		}

		/// <summary>
		/// Takes the priority directly instead of from an effect set; callAfterDetermined becomes
		/// Later.
		/// </summary>
		[Obsolete("テスト用に残すが、基本的に HookAfterかHookBeforeを使うこと")]
		public IDisposable Hook(IComparable priority, HookerFunc func, bool callAfterDetermined = false)
		{
			var info = new HookInfo<HookerFunc>()
			{
				HookMethod = func,
				Later = callAfterDetermined
			};
			// Removeすると.Disposeを呼ぶのが確定するため .Disposeの制御は.DisposeOnDestroy/.AddToで
			var ret = Disposable.Create(() => { _hooks.Remove(info); });
			_hooks.Add(priority, info);
			return ret;
		}

		/// <summary>
		/// Example: before-hooks A and B and after-hook C. If A calls OverwriteResult(5), then B
		/// and the default are skipped, and C runs and sees Result 5. Invoke returns 5 unless C
		/// overwrites it.
		/// </summary>
		protected TResult Invoke(Func<TResult> defaultInvoker, Action<HookerFunc, IHookEvent<TResult>> hookInvoker)
		{
			// The event is disposed when this block exits, after the return value has been read; a
			// hook that keeps the event afterwards sees a default Result and null HookerInfos.
			using (var newEvent = NewEvent() as HookEvent<TResult, HookerFunc>)
			{
				var removeReserver = new List<HookInfo<HookerFunc>>();
				// First pass: hooks with Later false, in the list's enumeration order; TakeWhile
				// stops it as soon as one hook has set a result.
				_hooks
					.Where(x => !x.Later)
					.TakeWhile(x => !newEvent.HasResult)
					.Foreach(x =>
					{
						// Reset before every hook so that UnsubscribeMe marks only the hook
						// currently running.
						newEvent.UnscribeCurrentHook = false;
						hookInvoker(x.HookMethod, newEvent);
						if (newEvent.UnscribeCurrentHook)
						{
							removeReserver.Add(x);
						}
					});
				// The default procedure runs only when no before-hook supplied a result.
				if (!newEvent.HasResult)
				{
					newEvent.OverwriteResult(defaultInvoker());
				}

				// Second pass: Later hooks in reverse enumeration order; these always run and may
				// overwrite the result again.
				_hooks
					.Where(x => x.Later)
					.Reverse()
					.Foreach(x =>
					{
						newEvent.UnscribeCurrentHook = false;
						hookInvoker(x.HookMethod, newEvent);
						if (newEvent.UnscribeCurrentHook)
						{
							removeReserver.Add(x);
						}
					});

				// Removal waits until both passes end so _hooks is not changed while it is being
				// enumerated; a hook that unsubscribed has still run for this event.
				removeReserver.ForEach(x => { _hooks.Remove(x); });
				return newEvent.Result;
			}
		}
	}

	/// <summary>
	/// Carries one invocation's result between the hooks and the default procedure; once
	/// OverwriteResult is called, HasResult stays true for the rest of the event.
	/// </summary>
	public class HookEvent<TResult, HookerFunc> : IHookEvent<TResult>, IDisposable
	{
		public readonly int _eventNumber;
		private object _target;
		private bool _hasResult;
		private TResult _result;
		private IEnumerable<HookerFunc> _enumerable;

		/// <summary>
		/// Set by UnsubscribeMe and read by HookableBase.Invoke after each hook call.
		/// </summary>
		internal bool UnscribeCurrentHook = false;

		public HookEvent(int number, object caller, IEnumerable<HookerFunc> Enumerable)
		{
			_eventNumber = number;
			_target = caller;
			_enumerable = Enumerable;
			_hasResult = false;
		}

		public int EventNumber
		{
			get { return _eventNumber; }
		}

		public object Target
		{
			get
			{
				// Target is readable only once a result exists; before that the getter throws.
				if (_hasResult)
				{
					return _target;
				}

				throw new InvalidOperationException("There is no result. Check 'hasResult' property!");
			}
		}

		public bool HasResult
		{
			get { return _hasResult; }
		}

		public TResult Result
		{
			get { return _result; }
		}


		public IEnumerable HookerInfos
		{
			get { return _enumerable; }
		}

		public IHookEvent<TResult> OverwriteResult(TResult newResult)
		{
			_result = newResult;
			_hasResult = true;
			return this;
		}

		public IHookEvent<TResult> UnsubscribeMe()
		{
			UnscribeCurrentHook = true;
			return this;
		}

		public void Dispose()
		{
			_result = default(TResult);
			_target = null;
			_enumerable = null;
		}
	}

	public class HookInfo<S>
	{
		public S HookMethod;
		public bool Later;
	}
}
