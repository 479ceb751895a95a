/*
 * Combines visual tasks into parallel or sequential groups, wraps observables as tasks, and
 * attaches timeouts. AddPararell and AddSequencial pass every input through SmartAdd, which
 * splices a same-kind group's Flatten(false) result into the new group instead of nesting it,
 * while WhenAll and Concat wrap their sources without that step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.View.VisualTask
{
    public static class IVisualTaskExtensions
    {
        /// <summary>
        /// Always returns a new group, even with no others: a single non-parallel a gives a group
        /// holding just a. AddPararell(Par(a, b), c) gives a group holding Par(a, b)'s
        /// Flatten(false) result followed by c.
        /// </summary>
        public static IVisualTask AddPararell(this IVisualTask one, params IVisualTask[] others)
        {
            var args = new List<IVisualTask>();
            SmartAdd<PararellTask>(args, one);
            others.Foreach(x => SmartAdd<PararellTask>(args, x));
            return new PararellTask(args.ToArray());
        }

        public static IVisualTask AddSequencial(this IVisualTask one, params IVisualTask[] others)
        {
            var args = new List<IVisualTask>();
            SmartAdd<SequensialTask>(args, one);
            others.Foreach(x => SmartAdd<SequensialTask>(args, x));
            return new SequensialTask(args.ToArray());
        }

        public static IVisualTask WhenAll(this IEnumerable<IVisualTask> sources)
        {
            return new PararellTask(sources);
        }


        public static IVisualTask Concat(this IEnumerable<IVisualTask> sources)
        {
            return new SequensialTask(sources);
        }

        public static IVisualTask ToTask(this IObservable<Unit> observable, string name)
        {
            return new ObservableWrapper(name, observable);
        }

        public static IVisualTask ToTask(this Func<IObservable<Unit>> func, string name)
        {
            return new ObservableWrapper(name, func);
        }

        /// <summary>
        /// Only ObservableWrapper supports a timeout; any other task throws ArgumentException. The
        /// same task is returned for chaining, and the wrapper itself throws once it has passed
        /// StandBy.
        /// </summary>
        public static IVisualTask SetTimeout(this IVisualTask task, float timeoutSeconds, Action<Exception> callback = null)
        {
            var obsWrapper = task as ObservableWrapper;
            if (obsWrapper != null)
            {
                obsWrapper.SetTimeout(timeoutSeconds, callback);
            }
            else
            {
                throw new ArgumentException("今はObservableWrapper以外、タイムアウトは未対応");
            }
            return task;
        }

        /// <summary>
        /// An item of kind T is replaced by its Flatten(false) result; a group of the other kind
        /// stays a single child.
        /// </summary>
        private static void SmartAdd<T>(List<IVisualTask> dest, IVisualTask item) where T : IVisualTask
        {
            if (item is T)
            {
                dest.AddRange(item.Flatten(false));
            }
            else
            {
                dest.Add(item);
            }
        }
    }
}
