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

        public static Vector2 insideUnitCircle
        {
            get
            {
                var angle = Range(0f, 2f * Mathf.PI);
                var r = Mathf.Sqrt((float)Next());
                return new Vector2(Mathf.Cos(angle) * r, Mathf.Sin(angle) * r);
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                var z = Range(-1f, 1f);
                var angle = Range(0f, 2f * Mathf.PI);
                var r = Mathf.Sqrt(1f - z * z);
                return new Vector3(Mathf.Cos(angle) * r, Mathf.Sin(angle) * r, z);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get { return onUnitSphere * Mathf.Pow((float)Next(), 1f / 3f); }
        }

        public static Quaternion rotation
        {
            get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); }
        }

        public static Color ColorHSV()
        {
            return Color.HSVToRGB(value, value, value);
        }
    }
}
