// Stand-in for the DOTween plug-in (namespace DG.Tweening.Core): the blends of the value kinds the
// scripts tween: float, Vector3 (with an axis constraint), a rotation to Euler angles, and a linear
// path through waypoints.
using System.Collections.Generic;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>
    /// Each plugin turns a tween's start and end values into the value it sets at an eased ratio.
    /// Floats and Vector3s are interpolated per component and rounded when snapping is on.
    /// Rotations lerp Euler angles after Fast mode has moved each end angle to within 180 degrees
    /// of the start: for example, a start of 350 and an end of 10 becomes an end of 370. Paths
    /// prepend the current position and walk straight segments by distance, so the speed along them
    /// is even.
    /// </summary>
    internal class FloatPlugin : TweenPlugin<float, float, FloatOptions>
    {
        public static readonly FloatPlugin Instance = new FloatPlugin();

        public override float ConvertToStart(TweenerCore<float, float, FloatOptions> t, float current)
        {
            return current;
        }

        public override float Add(float a, float b)
        {
            return a + b;
        }

        public override void Evaluate(TweenerCore<float, float, FloatOptions> t, float easedRatio)
        {
            float v = t.startValue + (t.endValue - t.startValue) * easedRatio;
            t.setter(t.plugOptions.snapping ? (float)System.Math.Round(v) : v);
        }
    }

    internal class Vector3Plugin : TweenPlugin<Vector3, Vector3, VectorOptions>
    {
        public static readonly Vector3Plugin Instance = new Vector3Plugin();

        public override Vector3 ConvertToStart(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 current)
        {
            return current;
        }

        public override Vector3 Add(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override void Evaluate(TweenerCore<Vector3, Vector3, VectorOptions> t, float easedRatio)
        {
            Vector3 s = t.startValue;
            Vector3 e = t.endValue;
            float x = Lerp(s.x, e.x, easedRatio, t.plugOptions.snapping);
            float y = Lerp(s.y, e.y, easedRatio, t.plugOptions.snapping);
            float z = Lerp(s.z, e.z, easedRatio, t.plugOptions.snapping);
            switch (t.plugOptions.axisConstraint)
            {
                case AxisConstraint.X:
                {
                    // Only the constrained axis moves; the others keep what the target has now.
                    Vector3 current = t.getter();
                    t.setter(new Vector3(x, current.y, current.z));
                    return;
                }
                case AxisConstraint.Y:
                {
                    Vector3 current = t.getter();
                    t.setter(new Vector3(current.x, y, current.z));
                    return;
                }
                default:
                    t.setter(new Vector3(x, y, z));
                    return;
            }
        }

        private static float Lerp(float a, float b, float r, bool snapping)
        {
            float v = a + (b - a) * r;
            return snapping ? (float)System.Math.Round(v) : v;
        }
    }

    // Tweens a rotation towards Euler angles; Fast mode takes each axis the short way round.
    internal class QuaternionPlugin : TweenPlugin<Quaternion, Vector3, QuaternionOptions>
    {
        public static readonly QuaternionPlugin Instance = new QuaternionPlugin();

        public override Vector3 ConvertToStart(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Quaternion current)
        {
            Vector3 start = current.eulerAngles;
            if (!t.isRelative && t.plugOptions.rotateMode == RotateMode.Fast)
            {
                Vector3 end = t.endValue;
                t.endValue = new Vector3(
                    start.x + ShortestDelta(start.x, end.x),
                    start.y + ShortestDelta(start.y, end.y),
                    start.z + ShortestDelta(start.z, end.z));
            }
            return start;
        }

        public override Vector3 Add(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override void Evaluate(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, float easedRatio)
        {
            Vector3 s = t.startValue;
            Vector3 e = t.endValue;
            t.setter(Quaternion.Euler(
                s.x + (e.x - s.x) * easedRatio,
                s.y + (e.y - s.y) * easedRatio,
                s.z + (e.z - s.z) * easedRatio));
        }

        private static float ShortestDelta(float from, float to)
        {
            float delta = (to - from) % 360f;
            if (delta > 180f)
            {
                delta -= 360f;
            }
            else if (delta < -180f)
            {
                delta += 360f;
            }
            return delta;
        }
    }

    // Moves along straight segments from the start position through the waypoints, at even speed.
    internal class PathPlugin : TweenPlugin<Vector3, Path, PathOptions>
    {
        public static readonly PathPlugin Instance = new PathPlugin();

        public override Path ConvertToStart(TweenerCore<Vector3, Path, PathOptions> t, Vector3 current)
        {
            var points = new List<Vector3>();
            points.Add(current);
            points.AddRange(t.endValue.wps);
            t.endValue = new Path(points.ToArray());
            return t.endValue;
        }

        public override Path Add(Path a, Path b)
        {
            return b;
        }

        public override void Evaluate(TweenerCore<Vector3, Path, PathOptions> t, float easedRatio)
        {
            t.setter(t.endValue.PointAt(easedRatio));
        }
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
        internal readonly Vector3[] wps;
        private readonly float[] _cumulative;

        internal Path(Vector3[] waypoints)
        {
            wps = waypoints ?? new Vector3[0];
            _cumulative = new float[wps.Length];
            for (int i = 1; i < wps.Length; i++)
            {
                _cumulative[i] = _cumulative[i - 1] + Distance(wps[i - 1], wps[i]);
            }
        }

        internal Vector3 PointAt(float ratio)
        {
            if (wps.Length == 0)
            {
                return new Vector3(0f, 0f, 0f);
            }
            float length = _cumulative[_cumulative.Length - 1];
            if (wps.Length == 1 || length <= 0f)
            {
                return wps[wps.Length - 1];
            }
            float at = length * ratio;
            for (int i = 1; i < wps.Length; i++)
            {
                if (at <= _cumulative[i] || i == wps.Length - 1)
                {
                    float segment = _cumulative[i] - _cumulative[i - 1];
                    float r = segment <= 0f ? 1f : (at - _cumulative[i - 1]) / segment;
                    if (r > 1f)
                    {
                        r = 1f;
                    }
                    Vector3 a = wps[i - 1];
                    Vector3 b = wps[i];
                    return new Vector3(a.x + (b.x - a.x) * r, a.y + (b.y - a.y) * r, a.z + (b.z - a.z) * r);
                }
            }
            return wps[wps.Length - 1];
        }

        private static float Distance(Vector3 a, Vector3 b)
        {
            float dx = b.x - a.x;
            float dy = b.y - a.y;
            float dz = b.z - a.z;
            return (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }
}
