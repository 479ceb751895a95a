/*
 * Supplies one unit's upcoming timeline items. Items that were reserved once and pushed back sit
 * on a stack and are reused first, and the factory makes new items only when that stack is empty.
 * While any freeze state is still alive, the lane offers nothing. The deploy constructor turns
 * each full 100 of deploy value into an immediate item and hands the remainder to the factory.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Utils;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Timeline
{
	public class TimelineUnitLane : ITimelineUnitLane
	{
		[Show]
		private readonly TimelineItemFactoryForUnit _factory;

		[Show]
		private readonly Stack<ITimelineItem> _nonReservedStocks = new Stack<ITimelineItem>();

		/// <summary>
		/// Held weakly, so a collected state stops counting in FreezerState and is pruned on the
		/// next unfreeze notice.
		/// </summary>
		[Show]
		private List<WeakReference<IPersistentState>> _freezerStates = new List<WeakReference<IPersistentState>>();

		public TimelineUnitLane(CharacterUnit unit)
		{
			_factory = new TimelineItemFactoryForUnit(unit, Random.Main);
			LatestDeployedItem = null;
		}

		public TimelineUnitLane(CharacterUnit unit, float startingTicks, float deployValue)
		{
			_factory = new TimelineItemFactoryForUnit(unit, Random.Main);

			deployValue = CreateImmediateItems(deployValue);

			_factory.SetOffsetAndStartingItems(startingTicks, deployValue);
			LatestDeployedItem = null;
		}

		public TimelineUnitLane(CharacterUnit unit, ITimelineUnitLane copyFrom)
		{
			// Copies the pushed-back stack in the same order and shares the same factory instance.
			// Freeze states are not copied. If copyFrom is not a TimelineUnitLane, nothing is
			// copied.
			var copyFromLane = copyFrom as TimelineUnitLane;
			if (copyFromLane == null)
			{
				return;
			}

			LatestDeployedItem = copyFromLane.LatestDeployedItem;
			// A stack enumerates top first. Reversing before rebuilding keeps the same item on
			// top: pushes A then B enumerate as B, A, reverse to A, B, and rebuild with B on top.
			_nonReservedStocks = new Stack<ITimelineItem>(copyFromLane._nonReservedStocks.Reverse());
			_factory = copyFromLane._factory;
		}

		public UnitID UnitID
		{
			get { return _factory.UnitID; }
		}

		[Show]
		public ITimelineItem LatestDeployedItem { get; set; }

		private ITimelineItem LatestItem
		{
			get { return ModelRoot.Instance.Timeline.GetLatestItem(UnitID); }
		}

		[Show]
		public int LatestReservedTurn
		{
			// 0 when the timeline holds no item for this unit.
			get { return LatestItem == null ? 0 : LatestItem.Turn; }
		}

		private IPersistentState FreezerState
		{
			get
			{
				return _freezerStates.Select(x => x.GetTarget())
					.LastOrDefault(x => x != null);
			}
		}

		/// <summary>
		/// Example: 250 pushes an item made with (3, -1), then 150 pushes one made with (2, -2),
		/// and 50 is returned. The last item pushed is the first one NextItemToReserve pops.
		/// </summary>
		private float CreateImmediateItems(float deployValue, int depth = 0)
		{
			if (deployValue < 100f)
			{
				return deployValue;
			}

			depth++;

			var next = Mathf.FloorToInt(deployValue / 100f) + 1;
			var item = _factory.CreateNewAsImmediate(next, -depth);
			PushbackOnceReservedItem(item);

			return CreateImmediateItems(deployValue - 100f, depth);
		}

		public ITimelineItem NextItemToReserve(int turn)
		{
			// Any live freeze state blocks reservation by returning null.
			if (FreezerState != null)
			{
				return null;
			}

			ITimelineItem item = null;

			if (_nonReservedStocks.Count > 0)
			{
				// Recycled items are recalculated and given the new turn. Factory-made items are
				// returned as the factory built them.
				var recycled = _nonReservedStocks.Pop();

				RecalcCandidate(recycled, turn);
				item = recycled;
			}
			else
			{
				item = _factory.CreateNew(turn);
			}

			return item;
		}

		public void PushbackOnceReservedItem(ITimelineItem item)
		{
			_nonReservedStocks.Push(item);
		}

		/// <summary>
		/// Only the stock is dropped. Freeze states and the factory stay as they are, unlike in
		/// ClearOnContinue.
		/// </summary>
		public void ClearAsDead()
		{
			_nonReservedStocks.Clear();
		}

		public void ClearOnContinue(float startTick)
		{
			_nonReservedStocks.Clear();
			_freezerStates.Clear();
			_factory.ClearOnContinue(startTick);
		}

		public bool RecalcCandidate(ITimelineItem targetItem, int turn, bool forceAgilityUpdate = false)
		{
			// Recalc runs before the turn is assigned, and its result is passed back to the
			// caller.
			var result = targetItem.Recalc(forceAgilityUpdate);

			targetItem.Turn = turn;

			return result;
		}

		// note: Freeze(凍結)
		public void NotifyFreezeChanged(bool freezed, IPersistentState state)
		{
			if (freezed)
			{
				_freezerStates.Add(new WeakReference<IPersistentState>(state));
				return;
			}

			// Removes every entry for this state, plus any entry whose target has already been
			// collected.
			_freezerStates.RemoveAll(x =>
			{
				IPersistentState target;
				if (!x.TryGetTarget(out target))
				{
					return true;
				}

				// ReSharper disable once ReplaceWithSingleAssignment.True
				// ReSharper disable once ReplaceWithSingleAssignment.False
				var result = (target == state);
				return result;
			});
		}

		public bool IsFreezed
		{
			get { return _freezerStates.Count > 0; }
		}

		/// <summary>
		/// Calls compile away unless UNITY_EDITOR or DEVELOPMENT_BUILD is defined. The body is
		/// empty either way.
		/// </summary>
		[Conditional("UNITY_EDITOR")]
		[Conditional("DEVELOPMENT_BUILD")]
		public void LogDump(string message = null, ITimelineItem target = null)
		{
			// do nothing
		}
	}

	public static class TimlineModelDumpExtensions
	{
		public static string Dump(this ITimelineItem item)
		{
			if (item == null)
			{
				return "ERROR ITimelineItem is NULL!";
			}
			var unitLabel = Assets.BattleStage.Scripts.Utils.BattleLogger.GetUnitLabel(item.Unit);
			var name = item.Unit.MasterData.Name;
			// Placeholders are not in argument order: {5} is TurnOfUnit, {3} is Turn and {4} is
			// Ticks with three decimals.
			return string.Format("#{0} Unit-{1}[{2}] cnt = {5} at Turn {3}({4:f3})", item.ID.Value, unitLabel, name,
				item.Turn, item.Ticks, item.TurnOfUnit);
		}

		public static string Dump(this TimelineEvent @event)
		{
			if (@event == null)
			{
				return "ERROR TimelineEvent is NULL!";
			}
			var unitLabel = Assets.BattleStage.Scripts.Utils.BattleLogger.GetUnitLabel(@event.UnitID);
			return string.Format("#{0}:{1}  Unit-{2} at Ticks {3:f3}", @event.ID.Value, @event.EventType, unitLabel,
				@event.Ticks);
		}
	}
}
