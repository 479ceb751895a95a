/*
 * Lets coroutines start a DOTween tween and yield until it completes.
 */
using System.Collections;
using DG.Tweening;

namespace UI.Scripts.Parts
{
    public static class DOTweenExtention
    {
        public static IEnumerator PlayAndWait(this Tween tween)
        {
            yield return tween.Play().WaitForCompletion();
        }
    }
}
