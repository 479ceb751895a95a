/*
 * Adds a helper that binds each view model sent by a stream to a MultiTextView; the caller owns
 * the returned subscription.
 */
using System;
using UI.Scripts.Interfaces.Parts;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public static class ObservablePartExtensions
    {
        public static IDisposable SubscribeToMultiTextView(this UniRx.IObservable<IMultiTextViewModel> source, MultiTextView view)
        {
            return source.Subscribe(view.Bind);
        }
    }
}
