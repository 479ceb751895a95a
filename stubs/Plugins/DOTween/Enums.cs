// Stand-in for the DOTween plug-in (namespace DG.Tweening): the enums and the callback delegate the
// game's scripts name.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    // The eases the scripts name; the default ease of a new tween is OutQuad, as in DOTween.
    public enum Ease
    {
        Linear,
        InQuad,
        OutQuad,
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public enum LogBehaviour
    {
        Default,
        Verbose,
        ErrorsOnly,
    }

    public enum RotateMode
    {
        Fast,
    }

    public enum PathType
    {
        Linear,
    }

    public enum PathMode
    {
        Full3D,
    }

    public enum AxisConstraint
    {
        None = 0,
        X = 2,
        Y = 4,
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Core.Enums
{
    // How a move of a tween to a time treats its callbacks.
    public enum UpdateMode
    {
        Update,
        Goto,
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
        public bool snapping;
    }

    public struct VectorOptions
    {
        public AxisConstraint axisConstraint;
        public bool snapping;
    }

    public struct QuaternionOptions
    {
        public RotateMode rotateMode;
    }

    public struct PathOptions
    {
        public PathMode mode;
    }
}
