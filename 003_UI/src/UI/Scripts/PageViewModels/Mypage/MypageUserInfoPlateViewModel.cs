/*
 * Feeds the user info plate on the my page with the current game user, the latest AP and BP models
 * from ConsumablePointData, and countdown seconds for AP and BP recovery. The constructor sets up
 * every subscription and ties each one to the lifetime of the given GameObject, so they all end
 * when it is destroyed. AP recovery seconds are computed here once per second from each new AP
 * model, while BP values are taken as they come from ConsumablePointData and sent out again every
 * frame. Clicking the plate opens the user profile popup, and profile changes that the popup
 * reports replace the stored user.
 */
using System;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.MyPage;
using UI.Scripts.PageTransitions.Profile;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Mypage
{
    public class MypageUserInfoPlateViewModel : IMyPageUserInfoPlateViewModel
    {
        /// <summary>
        /// A ReactiveProperty gives its current user to each new subscriber straight away, so the
        /// plate shows a user before any profile change happens.
        /// </summary>
        private readonly ReactiveProperty<GameUser> _gameUser = new ReactiveProperty<GameUser> ();
        /// <summary>
        /// Subjects keep no value, so a late subscriber sees nothing until the next countdown tick.
        /// </summary>
        private readonly Subject<int> _onUpdateAPRecoveryTime = new Subject<int>();
        private readonly ReactiveProperty<APModel> _apModel = new ReactiveProperty<APModel> ();
        private readonly Subject<int> _onUpdateBPRecoveryTime = new Subject<int>();
        private readonly ReactiveProperty<BPModel> _bpModel = new ReactiveProperty<BPModel>();
        
        private const int REAL_TIME_UPDATE_INTERVAL = 1;
        
        private readonly IObserver<Unit> _partnerCharaChanged;
        
        public MypageUserInfoPlateViewModel (
            GameUser gameUser,
            GameObject gameObject,
            IObserver<Unit> partnerCharaChanged
        )
        {
            _gameUser.Value = gameUser;
            CountDownAPModel (gameObject);
            CountDownBPModel (gameObject);
            UserProfileChangeHandler (gameObject);
            _partnerCharaChanged = partnerCharaChanged;
        }

        /// <summary>
        /// Holds the running AP countdown so that a newer AP model can stop it before starting its
        /// own.
        /// </summary>
        private IDisposable _apRecoveryTimer;
        private IDisposable _bpRecoveryTimer;

        public IObservable<GameUser> GameUser
        {
            get
            {
                return _gameUser;
            }
        }

        public IObservable<APModel> ApModelAsObservable
        {
            get
            {
                return _apModel.AsObservable ();
            }
        }

        public IObservable<int> OnUpdateAPRecoveryTimeAsObservale
        {
            get
            {
                return _onUpdateAPRecoveryTime.AsObservable ();
            }
        }

        public IObservable<BPModel> BpModelAsObservable
        {
            get
            {
                return _bpModel.AsObservable ();
            }
        }

        public IObservable<int> OnUpdateBPRecoveryTimeAsObservale
        {
            get
            {
                return _onUpdateBPRecoveryTime.AsObservable ();
            }
        }

        public void OnClickPlate ()
        {
            var transition = PopupController.Instance.GetTransition<UserProfileTransition> ();
            // Passes the partner-character observer from the constructor to the transition before
            // it is shown.
            transition.Bind(_partnerCharaChanged);
            TransitionController.Instance.Transition (transition);
        }

        private void UserProfileChangeHandler (GameObject gameObject)
        {
            var transition = PopupController.Instance.GetTransition<UserProfileTransition> ();
            // Each profile change sent by the popup transition replaces the user, and the GameUser
            // stream then pushes it to the plate.
            transition.OnChangedGameUserProfileAsObservable.Subscribe (btn => {
                _gameUser.Value = btn;
            }).AddTo (gameObject);
        }

        private void CountDownAPModel (GameObject gameObject)
        {
            ConsumablePointData.Instance.ApModel
                               .Where (x => x != null)
                               .Subscribe (apModel => {
                _apModel.Value = apModel;
                // The countdown is measured from the moment this model arrives, as RecoverySeconds
                // counts from that point.
                var countDownStartDateTime = DateTime.Now;

                if (_apRecoveryTimer != null) _apRecoveryTimer.Dispose ();

                // Repeating a one-second Timer gives a tick every second until the subscription is
                // disposed.
                _apRecoveryTimer = Observable.Repeat (Observable.Timer (TimeSpan.FromSeconds (1)))
                                             .Subscribe (
                                                 _ => {
                                                     var dateGap = DateTime.Now - countDownStartDateTime;
                                                     // A negative gap means the clock moved backwards,
                                                     // and that tick is skipped.
                                                     if (dateGap.TotalSeconds < 0) return;
                                                     // Example: RecoverySeconds 125 and 2.4 s elapsed
                                                     // gives Ceiling(122.6) = 123; once 125 s or more
                                                     // have passed the value is held at 0.
                                                     var recoverySeconds
                                                     = (int) Math.Max (
                                                           Math.Ceiling (apModel.RecoverySeconds - dateGap.TotalSeconds),
                                                           0);
                                                     // Zero is sent before the timer stops, so listeners
                                                     // always get the final value.
                                                     _onUpdateAPRecoveryTime.OnNext (recoverySeconds);
                                                     if (recoverySeconds <= 0)
                                                         _apRecoveryTimer.Dispose ();
                                                 }
                                             ).AddTo (gameObject);
            }).AddTo (gameObject);
        }

        private void CountDownBPModel (GameObject gameObject)
        {
            ConsumablePointData.Instance.BpModel
                               .Where (model => model != null)
                               .Subscribe (bpModel => {
                                   _bpModel.Value = bpModel;
                               }).AddTo (gameObject);

            // CombineLatest emits again on every frame update once both sources have a value, so
            // the latest BP countdown is sent out each frame.
            ConsumablePointData.Instance.BpCountDownObservable.CombineLatest (
                                    gameObject.UpdateAsObservable (),
                                    (one, two) => one)
                               .Subscribe (time => {
                                   _onUpdateBPRecoveryTime.OnNext (time);
                               }).AddTo (gameObject);
        }
    }
}
