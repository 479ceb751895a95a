/*
 * A debug random source that returns extreme values in turn, so tests reach both the lower and
 * upper bounds. ReplaceBattleMain puts a new instance into Random.Main through reflection and
 * returns a disposable that puts the previous instance back. Each Next or Range call flips _max,
 * so consecutive calls alternate and begin with the maximum.
 */
using System;
using System.Reflection;
using UniRx;
using UnityEngine;
using Random = BattleStage.Scripts.Domain.Random;

namespace BattleStage.Scripts.Domain
{
	/// <summary>
	/// Debug用ランダムクラス。
	/// テスト観点では最大値と最小値を返す相互関与のランダムを返すようにする。
	/// </summary>
	[Serializable]
	public class DebugMinMaxRandom : BattleStage.Scripts.Domain.Random
	{
		public DebugMinMaxRandom()
			: base((ulong)DateTime.Now.Ticks)
		{

		}

		private static Random _original;
		private bool _max;
		/// <summary>
		/// ランダムを変更してリバート可能なDisposableを返す。
		/// </summary>
		/// <returns></returns>
		public static IDisposable ReplaceBattleMain()
		{
			// Replacement happens only while Main is exactly the base Random type; if it is
			// already swapped, a no-op disposable is returned and _original is left untouched.
			if (Random.Main.GetType() != typeof(Random))
			{
				//ランダムをリプレイスなら抜ける
				return Disposable.Empty;
			}
			
			// Saved in a static field so the disposable below can restore it.
			_original = Random.Main;
			// Writes the private static field named "main"; if that field is not found, GetField
			// returns null and the SetValue calls throw.
			var field = typeof (Random).GetField("main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.SetField);
            
			field.SetValue(null, new DebugMinMaxRandom());
            
			return Disposable.Create(() =>
				{
					//リセットする。
					field.SetValue(null, _original);
					_original = null;
				});
		}
		/// <summary>
		/// 交互に返す
		/// </summary>
		/// <returns></returns>
		public virtual uint Next()
		{
			_max = !_max;
			return (uint)(_max ? uint.MaxValue : 0);
		}

		/// <summary>
		/// minValue,maxValueの交互に返す
		/// </summary>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		/// <returns></returns>
		public override int Next(int minValue, int maxValue)
		{
			_max = !_max;
			// The upper bound is treated as exclusive: Next(0, 10) returns 9, then 0, then 9.
			return _max ? (maxValue-1) : minValue;
		}
		/// <summary>
		/// 最大値と最小値を交互に返す
		/// </summary>
		/// <param name="maxValue"></param>
		/// <returns></returns>
		public override uint Next(uint maxValue)
		{
			_max = !_max;
			return (uint)(_max ? (maxValue-1) : 0);
		}
		/// <summary>
		/// 最大値、最小値を交互に返す
		/// </summary>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		/// <returns></returns>
		public override float Range(float minValue, float maxValue)
		{
			_max = !_max;
			// Unlike the integer overloads, Range returns maxValue itself.
			return _max ? maxValue : minValue;
		}
	}
}
