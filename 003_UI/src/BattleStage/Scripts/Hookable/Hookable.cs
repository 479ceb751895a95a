/*
 * Generic hook point for a parameterless function: Invoke passes the base class a call to the
 * default function and a way to run each hook action on a new event.
 */
using System;

namespace BattleStage.Scripts.Hookable {
    /// <summary>
    /// Hookable パターンで任意の関数をフック可能にするためのクラス
    /// </summary>
    public class Hookable<TResult> : HookableBase<TResult, Func<TResult>, Action<IHookEvent<TResult>>> {
        
        public Hookable(Func<TResult> defaultProc) : base(defaultProc) { }
        
        public bool HookTemplate() {
            return true;
        }

        public TResult Invoke() {
            return Invoke(() => _defaultProc(), (func, newEvent) => func(newEvent) );
        }
    }
}
