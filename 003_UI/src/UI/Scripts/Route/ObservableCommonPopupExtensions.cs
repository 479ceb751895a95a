using System;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts.CommonPopup;
using UniRx;

namespace UI.Scripts.Route
{
    public static class ObservableCommonPopupExtensions
    {
        /// <summary>
        /// For each value, opens the common popup of this ID, closes it once the player chooses,
        /// and then emits the choice.
        /// </summary>
        public static IObservable<SelectType> OpenAndCloseCommonPopup<T>(this IObservable<T> source, int popupID)
        {
            return source.OpenAndCloseCommonPopup(popupID, transition => { });
        }

        /// <summary>
        /// As above, with setup run on the popup's transition (e.g. its body text) before each open.
        /// </summary>
        public static IObservable<SelectType> OpenAndCloseCommonPopup<T>(this IObservable<T> source, int popupID, Action<CommonPopupTransition> setup)
        {
            return source
                .Do(_ => setup(PopupController.Instance.GetCommonPopupTransition(popupID)))
                .SelectMany(_ => PopupController.Instance.ObservableCommonPopupSelectButton(popupID).First())
                .SelectMany(selected => Observable.FromCoroutine(() => PopupController.Instance.Close())
                    .Last()
                    .Select(__ => selected));
        }

        /// <summary>
        /// As above, but each value first waits on condition: the popup opens once for each value
        /// condition emits, and not at all when it emits nothing.
        /// </summary>
        public static IObservable<SelectType> OpenAndCloseCommonPopup<T, TCondition>(this IObservable<T> source, IObservable<TCondition> condition, int popupID, Action<CommonPopupTransition> setup)
        {
            return source
                .SelectMany(_ => condition)
                .OpenAndCloseCommonPopup(popupID, setup);
        }
    }
}
