// Stand-in for the DOTween plug-in (namespace DG.Tweening): the ease curves the scripts name.
namespace DG.Tweening
{
    internal static class EaseFunctions
    {
        public static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f)
            {
                return 0f;
            }
            if (t >= 1f)
            {
                return 1f;
            }
            switch (ease)
            {
                case Ease.InQuad:
                    return t * t;
                case Ease.OutQuad:
                    return -t * (t - 2f);
                default:
                    return t;
            }
        }
    }
}
