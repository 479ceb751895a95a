/*
 * Builds a tree of visual tasks through a fluent API and exposes the tree's completion as one
 * observable. Each Append or Join replaces the single _task field with a new task that holds the
 * previous tree plus the added work, then returns this so calls can be chained. Per the summaries,
 * Append places work after everything added so far and Join places it beside everything added so
 * far. ToObservable returns the current root's EndObservable, so Append or Join calls made
 * afterwards replace _task and are not part of an observable already returned.
 */
using BattleStage.Scripts.View.VisualTask;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace BattleStage.Scripts.View
{
    public class AnimationScenario
    {
        /// <summary>
        /// Starts as the shared EmptyTask, so the first Append builds a sequential task whose
        /// children are the empty task and the new one.
        /// </summary>
        private BattleStage.Scripts.View.VisualTask.IVisualTask _task = EmptyTask.Default;


        public AnimationScenario() { }

        /// <summary>
        /// シナリオをIObservableに変換する
        /// </summary>
        /// <returns>IObservable</returns>
        public IObservable<Unit> ToObservable()
        {
            // With nothing added, EmptyTask's EndObservable emits one Unit and completes at once.
            return _task.EndObservable;
        }

        /// <summary>
        /// movieを末尾に直列に追加する
        /// </summary>
        /// <returns className="name">The seq.</returns>
        /// <param name="name">String.</param>
        /// <param name="observable">IObservable<Unit>.</param>
        public AnimationScenario Append(string name, IObservable<Unit> observable)
        {
            // Example: Append a, Join b, Append c gives Sequential(Parallel(Sequential(Empty, a),
            // b), c), so c sits after the a-and-b group; a root that is already sequential has its
            // Flatten(false) result spliced in by SmartAdd instead of being nested.
            _task = _task.AddSequencial(observable.ToTask(name));
            return this;
        }

        /// <summary>
        /// movieを末尾に直列に追加する
        /// </summary>
        /// <returns className="name">The seq.</returns>
        /// <param name="name">String.</param>
        /// <param name="func">Func<IObservable<Unit>>.</param>
        public AnimationScenario Append(string name, Func<IObservable<Unit>> func)
        {
            // The Func overload defers creating the observable until the wrapper's EndObservable
            // is read.
            _task = _task.AddSequencial(func.ToTask(name));
            return this;
        }

        /// <summary>
        /// 指定したVisualTaskを末尾に直列で追加する
        /// </summary>
        /// <returns>The seq.</returns>
        /// <param name="other">VisualTask.</param>
        public AnimationScenario Append(IVisualTask other)
        {
            _task = _task.AddSequencial(other);
            return this;
        }

        /// <summary>
        /// シナリオを直列に追加
        /// </summary>
        /// <returns>The seq.</returns>
        /// <param name="other">IAnimationScenario.</param>
        public AnimationScenario Append(AnimationScenario other)
        {
            // Only the other scenario's current root is taken; it becomes one child unless it is
            // itself sequential, in which case its Flatten(false) result is spliced in.
            _task = _task.AddSequencial(other._task);
            return this;
        }

        /// <summary>
        /// シナリオ本体に、並列でアニメーションを重ねる
        /// </summary>
        /// <returns>The par.</returns>
        /// <param name="name">String.</param>
        /// <param name="observable">IObservable<Unit>.</param>
        public AnimationScenario Join(string name, IObservable<Unit> observable)
        {
            _task = _task.AddPararell(observable.ToTask(name));
            return this;
        }

        /// <summary>
        /// シナリオ本体に、並列でアニメーションを重ねる
        /// </summary>
        /// <returns>The par.</returns>
        /// <param name="name">String.</param>
        /// <param name="func">Func<IObservable<Unit>>.</param>
        public AnimationScenario Join(string name, Func<IObservable<Unit>> func)
        {
            _task = _task.AddPararell(func.ToTask(name));
            return this;
        }

        /// <summary>
        /// シナリオ本体に、並列でアニメーションを重ねる
        /// </summary>
        /// <returns>The par.</returns>
        /// <param name="others">IAnimationScenario.</param>
        public AnimationScenario Join(params AnimationScenario[] others)
        {
            // The given scenarios' roots are taken as they are now; a later Append on those
            // scenarios gives them a new root and does not reach this one.
            _task = _task.AddPararell(others.Select(x => x._task).ToArray());
            return this;
        }

        /// <summary>
        /// シナリオ本体に、並列でアニメーションを重ねる
        /// </summary>
        /// <returns>The par.</returns>
        /// <param name="others">IVisualTask.</param>
        public AnimationScenario Join(params BattleStage.Scripts.View.VisualTask.IVisualTask[] others)
        {
            _task = _task.AddPararell(others);
            return this;
        }

        private IEnumerable<IVisualTask> AllTasks()
        {
            return _task.Flatten(true);
        }

        /// <summary>
        /// タスクのリストをデバッグ表示する
        /// </summary>
        /// <returns>The dump.</returns>
        public string Dump()
        {
            return _task.Dump();
        }


        /// <summary>
        /// Both operators change and return the left operand rather than building a new scenario,
        /// so a + b also alters a.
        /// </summary>
        public static AnimationScenario operator +(AnimationScenario one, AnimationScenario another)
        {
            one.Append(another);
            return one;
        }

        public static AnimationScenario operator +(AnimationScenario one, BattleStage.Scripts.View.VisualTask.IVisualTask another)
        {
            one.Append(another);
            return one;
        }
    }
}
