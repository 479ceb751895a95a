// Stand-in for the DOTween plug-in (namespace DG.Tweening.Core): keeps the playing tweens and moves
// them on each frame of the engine stand-in, from a component on a DontDestroyOnLoad GameObject that
// is made on first use.
using System.Collections.Generic;
using DG.Tweening.Core.Enums;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal static class TweenManager
    {
        private static readonly List<Tween> _tweens = new List<Tween>();
        private static DOTweenComponent _component;

        internal static void EnsureComponent()
        {
            if (_component != null)
            {
                return;
            }
            var go = new GameObject("[DOTween]");
            Object.DontDestroyOnLoad(go);
            _component = go.AddComponent<DOTweenComponent>();
        }

        internal static void Add(Tween tween)
        {
            EnsureComponent();
            _tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            _tweens.Remove(tween);
        }

        internal static void Update(float deltaTime)
        {
            foreach (var tween in _tweens.ToArray())
            {
                if (!tween.active || !tween.isPlaying || tween.isSequenced)
                {
                    continue;
                }
                tween.Goto(tween.elapsed + deltaTime, UpdateMode.Update, true);
                if (tween.isComplete)
                {
                    // Tweens are killed when they complete, DOTween's autoKill default.
                    Kill(tween);
                }
            }
        }

        internal static void Complete(Tween tween, bool withCallbacks)
        {
            if (!tween.active || tween.isSequenced || tween.IsInfinite)
            {
                return;
            }
            if (!tween.isComplete)
            {
                tween.Goto(tween.FullDuration, UpdateMode.Goto, withCallbacks);
            }
            Kill(tween);
        }

        internal static void Kill(Tween tween)
        {
            if (!tween.active)
            {
                return;
            }
            tween.active = false;
            tween.isPlaying = false;
            _tweens.Remove(tween);
            var sequence = tween as Sequence;
            if (sequence != null)
            {
                foreach (var child in sequence.Children)
                {
                    child.active = false;
                    child.isPlaying = false;
                }
            }
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            // Every tween moves by this one scaled frame time, whereas DOTween also multiplies it
            // by DOTween.timeScale and by each tween's own timeScale, and moves tweens set to
            // independent update by unscaled time; this stub does none of that.
            TweenManager.Update(DOTween.useSmoothDeltaTime ? Time.smoothDeltaTime : Time.deltaTime);
        }
    }
}
