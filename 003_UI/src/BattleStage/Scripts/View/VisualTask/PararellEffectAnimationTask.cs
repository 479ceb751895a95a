/*
 * Composite visual tasks that group child tasks into one. PararellTask waits on all child end
 * streams at once, while SequensialTask chains them in list order. Both dispose every child when
 * the combined stream terminates. Flatten lists the children, expanding nested groups when asked.
 * Dump builds a text listing of the children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UniRx;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.View.VisualTask {
	/// <summary>
	/// Выполняем анимации параллельно, при этом анимация останавливается когда закончилась анимация
	/// занимающая самое много времени
	/// </summary>
	public class PararellTask : IVisualTask {
		private readonly List<IVisualTask> _tasks;

		public PararellTask(IEnumerable<IVisualTask> others) {
			_tasks = new List<IVisualTask>(others);
		}

		public PararellTask(params IVisualTask[] others) {
			_tasks = new List<IVisualTask>(others.Length);
			_tasks.AddRange(others);
		}

		public IObservable<Unit> EndObservable {
			get
			{
				// WhenAll completes only after every child stream completes, so the group ends
				// with its longest task; DoOnTerminate then disposes all children, on error as
				// well as completion.
				return _tasks
					.Select(x => x.EndObservable)
					.WhenAll()
					.DoOnTerminate(Dispose);
			}
		}

		public IEnumerable<IVisualTask> Flatten(bool recursive) {
			if ( recursive ) {
				// Each child expands itself through its own Flatten, so nested groups unfold to
				// any depth; without recursion only the direct children are returned.
				return _tasks.SelectMany(x => x.Flatten(recursive: true));
			}
			return _tasks;
		}

		public string Dump() {
			var sb = new StringBuilder();
			// Null children are skipped here, and each child's dump goes on its own line.
			_tasks
				.Where(x => x != null)
				.Foreach(x => sb.AppendLine(x.Dump()));
			return sb.ToString();
		}

		public void Dispose() {
			_tasks.Foreach(x => x.Dispose());
		}
	}

	/// <summary>
	/// Выполняем анимации последовательно одна за другой
	/// </summary>
	public class SequensialTask : IVisualTask {
		private readonly List<IVisualTask> _tasks;

		public SequensialTask(IEnumerable<IVisualTask> others) {
			_tasks = new List<IVisualTask>(others);
		}

		public SequensialTask(params IVisualTask[] others) {
			_tasks = new List<IVisualTask>();
			_tasks.AddRange(others);
		}

		public IObservable<Unit> EndObservable {
			get
			{
				// Concat subscribes to the next child's stream only after the previous one
				// completes, so the children play one after another.
				return _tasks
					.Select(x => x.EndObservable)
					.Concat()
					.DoOnTerminate(Dispose);
			}
		}

		public IEnumerable<IVisualTask> Flatten(bool recursive) {
			if ( recursive ) {
				return _tasks.SelectMany(x => x.Flatten(recursive: true));
			}
			return _tasks;
		}

		public string Dump() {
			var sb = new StringBuilder();
			// Runs backwards so each child's text sits above the text built so far, indented one
			// level under it; for A, B, C the output is A, then B indented, then C indented twice.
			for ( int i = _tasks.Count - 1; i >= 0; i-- ) {
				sb = DumpChild(_tasks[i], sb);
			}
			return sb.ToString().Trim();
		}

		private StringBuilder DumpChild(IVisualTask task, StringBuilder sb) {
			var k = task.Dump();
			// A child with no dump text leaves the accumulated text unchanged.
			if ( k.IsNullOrEmpty() ) {
				return sb;
			}
			var child = new StringBuilder();
			child.AppendLine(k);
			using ( var indent = new Assets.Program.Scripts.Utils.IndentedStringBuilder(child) ) {
				indent.Builder.Append(sb);
			}
			return child;
		}

		public void Dispose() {
			_tasks.Foreach(x => x.Dispose());
		}
	}
}
