/*
 * Activates a child object found by name under a named parent object. The step still completes,
 * without error, when ParentName is null or either lookup finds nothing, because the SafeSelect
 * helpers turn null values into empty sequences and stop the chain.
 */
using UniRx;
using UnityEngine;

namespace Tutorial
{
    [System.Serializable]
    public class Show : TutorialAction
    {
        public string ParentName;
        public string GameObjectName;

        public Show()
        {
            Type = TutorialActionType.Show;
        }

        public override UniRx.IObservable<UniRx.Unit> Run(TutorialViewModel viewModel)
        {
            return SafeSelect(ParentName).SelectMany(SafeSelect<string, GameObject>(GameObject.Find))
                .SelectMany(gameObj => SafeSelect(gameObj.transform.Find(GameObjectName)))
                .Select(child => child.gameObject).Do(gameObj => gameObj.active = true).AsUnitObservable().FirstOrDefault();
        }

        public override UniRx.IObservable<UniRx.Unit> Finish(TutorialViewModel viewModel)
        {
            return UniRx.Observable.ReturnUnit();
        }

        /// <summary>
        /// Wraps one value as a sequence that is empty when the value is null.
        /// </summary>
        private UniRx.IObservable<T> SafeSelect<T>(T item)
        {
            return UniRx.Observable.Return(item).Where(i => i != null);
        }
        
        /// <summary>
        /// Lifts a lookup into a SelectMany function. A null input skips the lookup, and a null
        /// result is filtered out by the single-value overload.
        /// </summary>
        private System.Func<T, UniRx.IObservable<TResult>> SafeSelect<T, TResult>(System.Func<T, TResult> generator)
        {
            return item =>
                item == null
                    ? UniRx.Observable.Empty<TResult>()
                    : SafeSelect(generator(item));
        }
    }
}
