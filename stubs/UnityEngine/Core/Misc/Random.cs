// Stand-in for the Unity engine (UnityEngine): Random, one seedable generator for the whole engine.
using System;

namespace UnityEngine
{
    public static class Random
    {
        [Serializable]
        public struct State
        {
            internal int Seed;
            internal int Draws;
        }

        private static int _seed = Environment.TickCount;
        private static int _draws;
        private static System.Random _rng = new System.Random(_seed);

        public static void InitState(int seed)
        {
            _seed = seed;
            _draws = 0;
            _rng = new System.Random(seed);
        }

        [Obsolete("Deprecated. Use InitState() function or Random.state property instead.")]
        public static int seed
        {
            get { return _seed; }
            set { InitState(value); }
        }

        // The state is the seed and how many numbers were drawn; setting it replays to that point.
        public static State state
        {
            get { return new State { Seed = _seed, Draws = _draws }; }
            set
            {
                InitState(value.Seed);
                for (var i = 0; i < value.Draws; i++)
                {
                    Next();
                }
            }
        }

        private static double Next()
        {
            _draws++;
            return _rng.NextDouble();
        }

        public static float value
        {
            get { return (float)Next(); }
        }

        public static float Range(float min, float max)
        {
            return min + (float)Next() * (max - min);
        }

        // max is excluded, as Unity's; when min == max, min.
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            if (min > max)
            {
                return max + 1 + (int)(Next() * (min - max));
            }
            return min + (int)(Next() * ((long)max - min));
        }
    }
}
