/*
 * Defines visual task states and a disposable task contract that signals completion through
 * EndObservable and can expand into its sub-tasks.
 */
using System.Collections.Generic;
using UniRx;
using System;

namespace BattleStage.Scripts.View.VisualTask
{
    /// <summary>
    /// Unknown is value 0, so an unset TaskState reads as Unknown.
    /// </summary>
    public enum TaskState
    {
        [Program.Scripts.Utils.Display(Name = "不明")]
        Unknown,
        // Created but not yet handed to a scenario; a timeout may still be set.
        [Program.Scripts.Utils.Display(Name = "準備")]
        Pending,
        [Program.Scripts.Utils.Display(Name = "待機")]
        StandBy,
        /// <summary>
        /// Labels from Playing onward embed color tags, so they show colored only where rich text
        /// is rendered.
        /// </summary>
        [Program.Scripts.Utils.Display(Name = "<color='orange'>再生中</color>")]
        Playing,
        [Program.Scripts.Utils.Display(Name = "<color='white'>完了</color>")]
        EndSuccessfuly,
        [Program.Scripts.Utils.Display(Name = "<color='red'>タイムアウト</color>")]
        Timeouted,
        [Program.Scripts.Utils.Display(Name = "<color='maroon'>中断</color>")]
        Aborted,
    }
    
    public interface IVisualTask : IDisposable
    {
        IObservable<Unit> EndObservable { get; }
        /// <returns>最後に帰すのはselfです</returns>
        IEnumerable<IVisualTask> Flatten(bool recursive = true);

        string Dump();
    }
}
