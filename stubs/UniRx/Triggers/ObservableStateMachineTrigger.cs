// Stand-in for UniRx (UniRx.Triggers): ObservableStateMachineTrigger, a StateMachineBehaviour
// whose state enter, update and exit callbacks become streams.
using UnityEngine;

namespace UniRx.Triggers
{
    /// <summary>
    /// Only state enter, update and exit become streams in this stub, while the UniRx trigger also
    /// streams state IK and state machine enter and exit.
    /// </summary>
    public class ObservableStateMachineTrigger : StateMachineBehaviour
    {
        private Subject<OnStateInfo> _onStateEnter;
        private Subject<OnStateInfo> _onStateUpdate;
        private Subject<OnStateInfo> _onStateExit;

        public class OnStateInfo
        {
            public OnStateInfo(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
            {
                Animator = animator;
                StateInfo = stateInfo;
                LayerIndex = layerIndex;
            }

            public Animator Animator { get; private set; }
            public AnimatorStateInfo StateInfo { get; private set; }
            public int LayerIndex { get; private set; }
        }

        public IObservable<OnStateInfo> OnStateEnterAsObservable()
        {
            return _onStateEnter ?? (_onStateEnter = new Subject<OnStateInfo>());
        }

        public IObservable<OnStateInfo> OnStateUpdateAsObservable()
        {
            return _onStateUpdate ?? (_onStateUpdate = new Subject<OnStateInfo>());
        }

        public IObservable<OnStateInfo> OnStateExitAsObservable()
        {
            return _onStateExit ?? (_onStateExit = new Subject<OnStateInfo>());
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (_onStateEnter != null)
            {
                _onStateEnter.OnNext(new OnStateInfo(animator, stateInfo, layerIndex));
            }
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (_onStateUpdate != null)
            {
                _onStateUpdate.OnNext(new OnStateInfo(animator, stateInfo, layerIndex));
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (_onStateExit != null)
            {
                _onStateExit.OnNext(new OnStateInfo(animator, stateInfo, layerIndex));
            }
        }
    }
}
