// Stand-in for UniRx (UniRx.Triggers): the triggers that turn a GameObject's life-cycle
// messages (OnDestroy, Update, OnEnable/OnDisable, OnAnimatorMove) into streams.
using System;
using UnityEngine;

namespace UniRx.Triggers
{
    [DisallowMultipleComponent]
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        private bool _isCalledOnDestroy;
        private Subject<Unit> _onDestroy;
        private CompositeDisposable _disposablesOnDestroy;

        /// <summary>
        /// Emits once and completes when the GameObject is destroyed; after that, at once.
        /// </summary>
        public IObservable<Unit> OnDestroyAsObservable()
        {
            if (this == null || _isCalledOnDestroy)
            {
                return Observable.Return(Unit.Default);
            }
            return _onDestroy ?? (_onDestroy = new Subject<Unit>());
        }

        public void AddDisposableOnDestroy(IDisposable disposable)
        {
            if (_isCalledOnDestroy)
            {
                disposable.Dispose();
                return;
            }
            if (_disposablesOnDestroy == null)
            {
                _disposablesOnDestroy = new CompositeDisposable();
            }
            _disposablesOnDestroy.Add(disposable);
        }

        private void OnDestroy()
        {
            if (_isCalledOnDestroy)
            {
                return;
            }
            _isCalledOnDestroy = true;
            if (_disposablesOnDestroy != null)
            {
                _disposablesOnDestroy.Dispose();
            }
            if (_onDestroy != null)
            {
                _onDestroy.OnNext(Unit.Default);
                _onDestroy.OnCompleted();
            }
        }
    }

    [DisallowMultipleComponent]
    public class ObservableUpdateTrigger : MonoBehaviour
    {
        private Subject<Unit> _update;

        public IObservable<Unit> UpdateAsObservable()
        {
            return _update ?? (_update = new Subject<Unit>());
        }

        private void Update()
        {
            if (_update != null)
            {
                _update.OnNext(Unit.Default);
            }
        }

        private void OnDestroy()
        {
            if (_update != null)
            {
                _update.OnCompleted();
            }
        }
    }

    [DisallowMultipleComponent]
    public class ObservableEnableTrigger : MonoBehaviour
    {
        private Subject<Unit> _onEnable;
        private Subject<Unit> _onDisable;

        public IObservable<Unit> OnEnableAsObservable()
        {
            return _onEnable ?? (_onEnable = new Subject<Unit>());
        }

        public IObservable<Unit> OnDisableAsObservable()
        {
            return _onDisable ?? (_onDisable = new Subject<Unit>());
        }

        private void OnEnable()
        {
            if (_onEnable != null)
            {
                _onEnable.OnNext(Unit.Default);
            }
        }

        private void OnDisable()
        {
            if (_onDisable != null)
            {
                _onDisable.OnNext(Unit.Default);
            }
        }

        private void OnDestroy()
        {
            if (_onEnable != null)
            {
                _onEnable.OnCompleted();
            }
            if (_onDisable != null)
            {
                _onDisable.OnCompleted();
            }
        }
    }

    [DisallowMultipleComponent]
    public class ObservableAnimatorTrigger : MonoBehaviour
    {
        private Subject<Unit> _onAnimatorMove;

        /// <summary>
        /// Only OnAnimatorMove becomes a stream in this stub; UniRx's trigger also offers
        /// OnAnimatorIKAsObservable.
        /// </summary>
        public IObservable<Unit> OnAnimatorMoveAsObservable()
        {
            return _onAnimatorMove ?? (_onAnimatorMove = new Subject<Unit>());
        }

        private void OnAnimatorMove()
        {
            if (_onAnimatorMove != null)
            {
                _onAnimatorMove.OnNext(Unit.Default);
            }
        }

        private void OnDestroy()
        {
            if (_onAnimatorMove != null)
            {
                _onAnimatorMove.OnCompleted();
            }
        }
    }
}
