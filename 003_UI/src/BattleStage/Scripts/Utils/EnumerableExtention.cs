/*
 * Adds random reordering and snapshot iteration to sequences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain;
using UnityEngine;

namespace BattleStage.Scripts.Utils
{
	public static class EnumerableExtention
	{
		public static IEnumerable<T> ShuffleForModel<T>(this IEnumerable<T> source)
		{
			// Draws one sort key per element from Domain.Random.Main, so it advances that
			// generator and not UnityEngine.Random. Because the result is lazy, the order is drawn
			// again on every enumeration.
			return source.OrderBy(_=> Domain.Random.Main.value);
		}

		public static IEnumerable<T> ShuffleForView<T>(this IEnumerable<T> source)
		{
			return source.OrderBy(_ => UnityEngine.Random.value);
		}

		public static void ForeachSafe<T>(this IEnumerable<T> enumerable, Action<T> action)
		{
			// Copies the sequence first, so the action may add or remove items in the source
			// without breaking the loop.
			var ts = enumerable.ToList();
			foreach (var obj in ts)
			{
				action(obj);
			}
		}

		public static void ForeachSafe<T>(this IEnumerable<T> enumerable, Action<T, int> action)
		{
			var ts = enumerable.ToList();
			int i = 0;
			foreach (var obj in ts)
			{
				action(obj, i++);
			}
		}
	}
}
