/*
 * Serves as a task that does nothing: it ends at once, holds no children and disposes as a no-op,
 * so the single Default instance can be shared wherever a starting task is needed.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace BattleStage.Scripts.View.VisualTask
{
    /// <summary>
    /// 何もしない空のTask
    /// </summary>
    public class EmptyTask : IVisualTask
    {
        public static EmptyTask Default = new EmptyTask();

        private EmptyTask()
        {
        }

        public void Dispose()
        {
        }

        public IObservable<Unit> EndObservable
        {
            get
            {
                return Observable.ReturnUnit();
            }
        }

        public IEnumerable<IVisualTask> Flatten(bool recursive)
        {
            // An empty array; SmartAdd still adds this task as a child, since it is neither
            // parallel nor sequential.
            return new IVisualTask[0];
        }

        public string Dump()
        {
            return string.Empty;
        }
    }
}
