/*
 * Republishes the state enter, update and exit events of every ObservableStateMachineTrigger
 * behaviour on this object's Animator through three subjects. Callers can then subscribe to one
 * component instead of to each state behaviour. The subjects last as long as the component, while
 * the forwarding subscriptions are rebuilt each time it is enabled.
 */
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace UI.Scripts.Parts
{
    [RequireComponent(typeof(Animator))]
    public class AnimationEventTrigger : MonoBehaviour
    {
        public Animator Animator { get; private set; }

        private CompositeDisposable _subscriptions;
        private Subject<ObservableStateMachineTrigger.OnStateInfo>
            _onStateEnterSubject = new Subject<ObservableStateMachineTrigger.OnStateInfo>();
        private Subject<ObservableStateMachineTrigger.OnStateInfo>
            _onStateUpdateSubject = new Subject<ObservableStateMachineTrigger.OnStateInfo>();
        private Subject<ObservableStateMachineTrigger.OnStateInfo>
            _onStateExitSubject = new Subject<ObservableStateMachineTrigger.OnStateInfo>();

        public IObservable<ObservableStateMachineTrigger.OnStateInfo> OnStateEnterAsObservable() => _onStateEnterSubject;
        public IObservable<ObservableStateMachineTrigger.OnStateInfo> OnStateUpdateAsObservable() => _onStateUpdateSubject;
        public IObservable<ObservableStateMachineTrigger.OnStateInfo> OnStateExitAsObservable() => _onStateExitSubject;

        private void Awake()
        {
            // AddTo(this) disposes the composite when the GameObject is destroyed. Awake runs
            // before OnEnable, so Animator is already set when OnEnable uses it.
            _subscriptions = new CompositeDisposable().AddTo(this);
            Animator = GetComponent<Animator>();
        }

        private void OnEnable()
        {
            // Clearing first drops the forwarders from an earlier enable, so re-enabling does not
            // deliver each event twice.
            _subscriptions.Clear();

            var behaviours = Animator.GetBehaviours<ObservableStateMachineTrigger>();

            behaviours.Select(x => x.OnStateEnterAsObservable()).Merge()
                .Subscribe(x => _onStateEnterSubject.OnNext(x))
                .AddTo(_subscriptions);

            behaviours.Select(x => x.OnStateUpdateAsObservable()).Merge()
                .Subscribe(x => _onStateUpdateSubject.OnNext(x))
                .AddTo(_subscriptions);

            behaviours.Select(x => x.OnStateExitAsObservable()).Merge()
                .Subscribe(x => _onStateExitSubject.OnNext(x))
                .AddTo(_subscriptions);
        }
    }
}
