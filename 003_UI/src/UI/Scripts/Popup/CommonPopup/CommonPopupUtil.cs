/*
 * Opens and closes common popups by ID from any component and passes the chosen button to a
 * callback. Each Open variant first prepares the popup's transition, by setting a text formatter
 * or binding a view model on its extra prefab, and then runs OpenPopupAsEnumerator as a coroutine
 * wrapped in an observable. Subscriptions are added to the parent component, so they are disposed
 * when that component's GameObject is destroyed.
 */
using System;
using System.Collections;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Popup.CommonPopup;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Popup.CommonPopup
{

    public static class CommonPopupUtil
    {
        public static void Open(int popupId, Component parent, Action<SelectType> buttonAction)
        {
            // This overload opens the popup without touching the transition's formatter.
            var result = Observable.FromCoroutine( _ => OpenPopupAsEnumerator(popupId, parent, buttonAction));
            result.Subscribe().AddTo(parent);
        }
        
        public static void Open(int popupId, string userName, Component parent, Action<SelectType> buttonAction)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(popupId);

            // The user name reaches the popup through a FriendPopupFormatter, which fills it into
            // the body text for this popup ID.
            var formatter = new FriendPopupFormatter(popupId, userName);
            transition.Formatter = formatter;

            var result = Observable.FromCoroutine(_ => OpenPopupAsEnumerator(popupId, parent, buttonAction));
            result.Subscribe().AddTo(parent);
        }

        public static void Open(int popupId, ICommonPopupFormatter formatter, Component parent, Action<SelectType> buttonAction)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(popupId);

            transition.Formatter = formatter;

            var result = Observable.FromCoroutine( _ => OpenPopupAsEnumerator(popupId, parent, buttonAction));
            result.Subscribe().AddTo(parent);
        }

        public static void OpenUserBasicInformationPopup(int popupId,UserBasicInformationViewModel viewModel, Component parent, Action<SelectType> buttonAction)
        {
            CommonPopupTransition transition = PopupController.Instance.GetCommonPopupTransition(popupId);

            // The view model is bound to the UserBasicInformationView on the config's OtherPrefab
            // before the popup opens.
            var view = transition.Config.OtherPrefab.GetComponent<UserBasicInformationView>();

            view.Bind(viewModel);

            var result = Observable.FromCoroutine(_ => OpenPopupAsEnumerator(popupId, parent, buttonAction));
            result.Subscribe().AddTo(parent);
        }

        public static void OpenBeforeAndAfterRecoveryApPopup(int popupId, ICommonPopupFormatter formatter,IBeforeAndAfterRecoveryApViewModel viewModel, Component parent, Action<SelectType> buttonAction)
        {
            CommonPopupTransition transition = PopupController.Instance.GetCommonPopupTransition(popupId);

            // The formatter and the view model are both set before opening, so the popup text and
            // the before/after AP view are prepared together.
            transition.Formatter = formatter;

            var view = transition.Config.OtherPrefab.GetComponent<BeforeAndAfterRecoveryApView>();

            view.Bind(viewModel);

            var result = Observable.FromCoroutine(_ => OpenPopupAsEnumerator(popupId, parent, buttonAction));
            result.Subscribe().AddTo(parent);
        }

        private static IEnumerator OpenPopupAsEnumerator(int popupId, Component parent, Action<SelectType> buttonAction)
        {
            IObservable<SelectType> result = null;
            // OpenCommonPopup yields an observable of button choices; each choice it emits calls
            // buttonAction, and that subscription lasts as long as parent. Errors are rethrown
            // rather than swallowed, so they surface through the coroutine.
            yield return PopupController.Instance.OpenCommonPopup(popupId)
                .ToSafeEnumerator<IObservable<SelectType>>
                (observable =>
                {
                    result = observable;

                    result.Subscribe(selectType =>
                    {
                        buttonAction(selectType);

                    }).AddTo(parent);
                }

                , ex => throw ex);
        }

        public static void Close(Component parent)
        {
            // Closing also runs as a coroutine whose subscription is tied to parent's lifetime.
            var result = Observable.FromCoroutine(PopupController.Instance.Close);
            result.Subscribe().AddTo(parent);
        }
    }
}
