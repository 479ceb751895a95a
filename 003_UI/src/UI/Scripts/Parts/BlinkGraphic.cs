/*
 * Makes the Graphic on this object blink by switching its alpha between 1.0 and 0.1 every
 * BlinkInterval seconds while the component is active. Full alpha is restored on disable.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UtageExtensions;

namespace UI.Scripts.Parts
{
    [RequireComponent(typeof(Graphic))]
    public class BlinkGraphic : MonoBehaviour
    {
        [SerializeField]
        private float BlinkInterval;
        private Graphic _target;

        private void Awake()
        {
            _target = GetComponent<Graphic>();
            Observable.Interval(TimeSpan.FromSeconds(BlinkInterval))
                .Select(i => i % 2 == 0)
                .Where(_ => isActiveAndEnabled)
                .Subscribe(isVisible =>
                {
                    _target.SetAlpha(isVisible ? 1.0f : 0.1f);
                })
                .AddTo(this);
        }

        private void OnDisable()
        {
            // Without this reset, a graphic disabled mid-blink would stay at 0.1 alpha.
            _target.SetAlpha(1.0f);
        }
    }
}
