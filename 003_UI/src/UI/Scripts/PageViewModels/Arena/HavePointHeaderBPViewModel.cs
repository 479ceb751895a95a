/*
 * Feeds a header with the player's BP data. It mirrors the shared ConsumablePointData BP model
 * into a local property and republishes the recovery countdown once per frame of the owning
 * GameObject. Both subscriptions are bound to that GameObject and end when it is destroyed.
 */
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Arena;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Arena
{
    public class HavePointHeaderBPViewModel : IHavePointHeaderBPViewModel
    {
        private const int REAL_TIME_UPDATE_INTERVAL = 1;
        private System.IDisposable _bpRecoveryTimer;

        public HavePointHeaderBPViewModel(GameObject ownerViewGameObject)
        {
            ConsumablePointData.Instance.BpModel
                .Where(model => model != null)
                .Subscribe(bpModel => { _bpModel.Value = bpModel; })
                .AddTo(ownerViewGameObject);

            // CombineLatest fires on each Update once the countdown has emitted at least once,
            // repeating its latest value every frame; the frame value itself is dropped by the
            // selector.
            Observable.CombineLatest(ConsumablePointData.Instance.BpCountDownObservable, ownerViewGameObject.UpdateAsObservable(), (one, two) => one)
                .Subscribe(time => { _onUpdateBPRecoveryTime.OnNext(time); })
                .AddTo(ownerViewGameObject);
        }

        public IObservable<BPModel> BpModelAsObservable
        {
            get { return _bpModel.AsObservable().Where(x => x != null); }
        }

        public IObservable<int> OnUpdateBPRecoveryTimeAsObservale
        {
            get { return _onUpdateBPRecoveryTime.AsObservable(); }
        }

        private readonly Subject<int> _onUpdateBPRecoveryTime = new Subject<int>();
        private readonly ReactiveProperty<BPModel> _bpModel = new ReactiveProperty<BPModel>();
    }
}
