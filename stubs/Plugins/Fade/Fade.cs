// Stand-in for the screen fade plug-in (Fade, FadeImage): a fade over the screen through a mask texture. Nothing
// is drawn here; FadeIn runs its time on the frame loop as a coroutine and then calls back.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
    private float _cutoff;

    public Coroutine FadeIn(float time, Action action)
    {
        return StartCoroutine(FadeInRoutine(time, action));
    }

    private IEnumerator FadeInRoutine(float time, Action action)
    {
        var elapsed = 0f;
        while (elapsed < time)
        {
            elapsed += Time.unscaledDeltaTime;
            _cutoff = Mathf.Clamp01(1f - elapsed / time);
            yield return null;
        }
        _cutoff = 0f;
        if (action != null) action();
    }
}

public class FadeImage : Graphic
{
    private Texture _maskTexture;

    public void UpdateMaskTexture(Texture texture)
    {
        _maskTexture = texture;
    }
}
