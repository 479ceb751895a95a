/*
 * Seedable pseudo-random generator keeping 128 bits of state in four uints, plus three static
 * streams. SetMainSeed seeds Main and copies its state into ForDrop and ForGold, so all three
 * start identical and then advance independently. The static accessors throw until SetMainSeed has
 * been called. The integer, double and float helpers each draw one Next() value and scale it.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace BattleStage.Scripts.Domain
{
	/// <summary>
	/// メルセンヌとXORshiftの中間で使い勝手がいいらしいXorshift128を実装して
	/// UnityEngine.Randomとメソッドの引数や戻り値を合わせたクラス。
	/// </summary>
	[Serializable]
	public class Random
	{
		private static Random main;
		private static Random forDrop;
		private static Random forGold;

		private uint x;
		private uint y;
		private uint z;
		private uint w;

		public Random(ulong seed)
		{
			SetSeed(seed);
		}

		private Random(uint x, uint y, uint z, uint w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Random Main
		{
			get
			{
				if (main == null)
					throw new InvalidOperationException("Must call Random.SetMainSeed() first.");
				return main;
			}
		}

		public static Random ForDrop
		{
			get
			{
				if (forDrop == null)
					throw new InvalidOperationException("Must call Random.SetMainSeed() first.");
				return forDrop;
			}
		}

		public static Random ForGold
		{
			get
			{
				if (forGold == null)
					throw new InvalidOperationException("Must call Random.SetMainSeed() first.");
				return forGold;
			}
		}

		public static void SetMainSeed(ulong seed)
		{
			main = new Random(seed);
			forDrop = main.Clone();
			forGold = forDrop.Clone();
		}

		/// <summary>
		/// The 64-bit seed is split into high and low halves, which are mixed into y, z and w. One
		/// Next() step then replaces x.
		/// </summary>
		public void SetSeed(ulong seed)
		{
			var hi = (uint)(seed >> 32);
			var lo = (uint)(seed & 0xFFFFFFFF);
			x = 521288629;
			y = lo * lo ^ hi;
			z = hi * hi ^ lo;
			w = x ^ lo * hi;
			x = Next();
		}

		/// <summary>
		/// Shifts the state down one word and builds the new w from the old x and w with shifts and
		/// xors, then returns it.
		/// </summary>
		public virtual uint Next()
		{
			uint t = x ^ (x << 11);
			x = y;
			y = z;
			z = w;
			w = w ^ (w >> 19) ^ (t ^ (t >> 8));
			return w;
		}

		/// <summary>
		/// 与えられた範囲の整数値を返す
		/// </summary>
		/// <param name="minValue">最小値</param>
		/// <param name="maxValue">最大値(これの値は含まれない)</param>
		/// <returns></returns>
		public virtual int Next(int minValue, int maxValue)
		{
			// maxValue must exceed minValue: equal values give a zero range, and the modulo throws
			// DivideByZeroException. Example: (3, 7) yields Next() % 4 + 3, so a value from 3 to
			// 6.
			uint n = Next();
			uint range = (uint)(maxValue - minValue);
			return (int)(n % range) + minValue;
		}

		/// <summary>
		/// 0以上maxValue未満の値を返す
		/// </summary>
		/// <param name="maxValue"></param>
		/// <returns></returns>
		public virtual uint Next(uint maxValue)
		{
			uint n = Next();
			return n % maxValue;
		}

		/// <summary>
		/// System.Randomと同じ型とメソッドでアクセスできる
		/// 0.0以上1.0未満のダブル値を返す
		/// </summary>
		/// <returns></returns>
		public double NextDouble()
		{
			uint n = Next();
			return (n / 4294967296.0d); //(超かっこ悪い実装にしてしまった)
		}

		/// <summary>
		/// UnityEngine.Random.valueと、同じメソッドでアクセスできる
		/// </summary>
		public float value
		{
			get { return Range(0f, 1f); }
		}

		/// <summary>
		/// UnityEngine.Random.Rangeと同じメソッドでアクセスできる
		/// </summary>
		/// <param name="minValue">最小値</param>
		/// <param name="maxValue">最大値</param>
		/// <returns></returns>
		public virtual float Range(float minValue, float maxValue)
		{
			double range = maxValue - minValue;

			if (range == 0)
			{
				return minValue;
			}

			uint n = Next();
			// Dividing by 2^32-1 instead of 2^32 makes 1.0 reachable, so Range can return
			// maxValue, unlike NextDouble.
			var d = n / 4294967295.0d; //(0xFFFFFFFF)0.0~1.0^
			return (float)(d * range + minValue);
		}

		public Random Clone()
		{
			return new Random(x, y, z, w);
		}
	}
}
