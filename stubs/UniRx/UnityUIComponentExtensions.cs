// Stand-in for UniRx: the UI component streams (Button clicks, value changes of Toggle, Slider,
// Scrollbar, ScrollRect, InputField) and the subscriptions that write into UI (SubscribeToText,
// SubscribeToInteractable).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UniRx
{
    public static class UnityUIComponentExtensions
    {
        public static IDisposable SubscribeToText(this IObservable<string> source, Text text)
        {
            return source.Subscribe(x => text.text = x);
        }

        public static IDisposable SubscribeToText<T>(this IObservable<T> source, Text text)
        {
            return source.Subscribe(x => text.text = x.ToString());
        }

        public static IDisposable SubscribeToText<T>(this IObservable<T> source, Text text, Func<T, string> selector)
        {
            return source.Subscribe(x => text.text = selector(x));
        }

        public static IDisposable SubscribeToInteractable(this IObservable<bool> source, Selectable selectable)
        {
            return source.Subscribe(x => selectable.interactable = x);
        }

        public static IObservable<Unit> OnClickAsObservable(this Button button)
        {
            return button.onClick.AsObservable();
        }

        /// <summary>
        /// Emits the current isOn on subscribe, then each change.
        /// </summary>
        public static IObservable<bool> OnValueChangedAsObservable(this Toggle toggle)
        {
            return Observable.Defer(() => toggle.onValueChanged.AsObservable().StartWith(toggle.isOn));
        }

        /// <summary>
        /// Emits the current value on subscribe, then each change.
        /// </summary>
        public static IObservable<float> OnValueChangedAsObservable(this Slider slider)
        {
            return Observable.Defer(() => slider.onValueChanged.AsObservable().StartWith(slider.value));
        }

        /// <summary>
        /// Emits the current value on subscribe, then each change.
        /// </summary>
        public static IObservable<float> OnValueChangedAsObservable(this Scrollbar scrollbar)
        {
            return Observable.Defer(() => scrollbar.onValueChanged.AsObservable().StartWith(scrollbar.value));
        }

        public static IObservable<Vector2> OnValueChangedAsObservable(this ScrollRect scrollRect)
        {
            return scrollRect.onValueChanged.AsObservable();
        }

        /// <summary>
        /// Emits the current text on subscribe, then each change.
        /// </summary>
        public static IObservable<string> OnValueChangedAsObservable(this InputField inputField)
        {
            return Observable.Defer(() => inputField.onValueChanged.AsObservable().StartWith(inputField.text));
        }

    }
}
