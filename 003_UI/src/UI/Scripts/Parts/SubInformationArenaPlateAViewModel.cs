/*
 * Holds the arena plate's BP state: a countdown to the next BP recovery, kept as a reactive
 * TimeSpan, and a stream that reports after a refresh whether BP needs no more recovery. Callers
 * tick the countdown with UpdateTimeRecoveryBP and subscribe to RecoveryBP. RecoveryBP writes each
 * emitted BP value into the shared plate model, resets the countdown and reports that state.
 */
using System;
using UI.Scripts.PageTransitions.Profile;
using UI.Scripts.Route;
using UniRx;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.GameUser;

namespace UI.Scripts.Parts
{
    public class SubInformationArenaPlateAViewModel
    {
        readonly SubInformationPlateAModel _subInformationPlateAModel;
        readonly ReactiveProperty<TimeSpan> _timeRecoveryBP = new ReactiveProperty<TimeSpan>();
        readonly Subject<bool> _onRecoveredBP = new Subject<bool>();

        public SubInformationArenaPlateAViewModel(SubInformationPlateAModel subInformationPlateAModel, TimeSpan timeSpan)
        {
            _subInformationPlateAModel = subInformationPlateAModel;
            _timeRecoveryBP.Value = timeSpan;
        }

        public IObservable<TimeSpan> TimeRecoveryBPAsObservale => _timeRecoveryBP.AsObservable();

        public IObservable<bool> OnRecoveredBP => _onRecoveredBP.AsObservable();

        public SubInformationPlateAModel SubInformationPlateAModel => _subInformationPlateAModel;

        public void UpdateTimeRecoveryBP(int offsetInSeconds)
        {
            // Once the countdown is negative it stops changing. Starting from 5 seconds, offsets
            // of 3 give 2 and then -1, and every later call returns here.
            if (_timeRecoveryBP.Value.TotalSeconds < 0)
            {
                return;
            }

            _timeRecoveryBP.Value = _timeRecoveryBP.Value.Subtract(new TimeSpan(0, 0, offsetInSeconds));
        }

        public IObservable<BPModel> RecoveryBP()
        {
            // Do only runs when the returned observable is subscribed, so calling RecoveryBP by
            // itself changes nothing.
            return ConsumablePointData.Instance.BpModel.Do(bp =>
            {
                _subInformationPlateAModel.ChangeCurrentBP((int) bp.BP);
                _timeRecoveryBP.Value = TimeSpan.FromSeconds((int) bp.RecoverySeconds);
                // True when BP has reached its maximum or no recovery time remains; for example,
                // BP 10 with a maximum of 10 gives true.
                _onRecoveredBP.OnNext(bp.BP >= bp.MaxBP || bp.RecoverySeconds == 0);
            });
        }
    }
}
