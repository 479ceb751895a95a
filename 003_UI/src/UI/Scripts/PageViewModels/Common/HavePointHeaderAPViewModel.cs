/*
 * Feeds the header's AP display. Each non-null APModel from ConsumablePointData is republished on
 * ApModelAsObservable and restarts a once-a-second countdown that emits the seconds left until
 * recovery. The model subscription and every timer are tied to the owner view's GameObject, so
 * they end when it is destroyed.
 */
using System;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Common
{
    public class HavePointHeaderAPViewModel : IHavePointHeaderAPViewModel
    {
        public IObservable<APModel> ApModelAsObservable => _apModel.AsObservable();
        public IObservable<int> OnUpdateAPRecoveryTimeAsObservale => _onUpdateAPRecoveryTime.AsObservable();

        private readonly Subject<int> _onUpdateAPRecoveryTime = new Subject<int>();
        private readonly ReactiveProperty<APModel> _apModel = new ReactiveProperty<APModel>();
        
        private IDisposable _apRecoveryTimer;

        public HavePointHeaderAPViewModel(GameObject ownerViewGameObject)
        {
            ConsumablePointData.Instance.ApModel
                .Where(x => x != null)
                .Subscribe(apModel =>
                {
                    _apModel.Value = apModel;
                    var countDownStartDateTime = DateTime.Now;
                    // The previous timer is disposed first, so only one countdown runs, for the
                    // latest model.
                    if (_apRecoveryTimer != null) _apRecoveryTimer.Dispose();
                    _apRecoveryTimer = Observable.Timer(TimeSpan.FromSeconds(1))
                        .Repeat()
                        .Subscribe(x =>
                        {
                            var countDownDuration = DateTime.Now - countDownStartDateTime;
                            // A negative elapsed time, such as after the device clock moves back,
                            // skips the tick.
                            if (countDownDuration.TotalSeconds < 0) return;
                            // Seconds left are rounded up and floored at zero. For example,
                            // RecoverySeconds of 90 after 1.2 s elapsed gives ceiling(88.8) = 89.
                            // Once 0 is emitted, the timer disposes itself.
                            var leftSeconds = (int) Math.Max(
                                Math.Ceiling(apModel.RecoverySeconds - countDownDuration.TotalSeconds),
                                0);
                            _onUpdateAPRecoveryTime.OnNext(leftSeconds);
                            if (leftSeconds <= 0) _apRecoveryTimer.Dispose();
                        })
                        .AddTo(ownerViewGameObject);
                })
                .AddTo(ownerViewGameObject);
        }
    }
}
