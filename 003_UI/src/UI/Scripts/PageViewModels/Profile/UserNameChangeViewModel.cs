/*
 * Changes the player's display name. A decision click shows a short loading indicator and asks the
 * game user component to set the name. On success it updates the adventure player-name parameter,
 * then raises the success popup signal and the profile update signal supplied by the creator. On
 * failure it logs the error and raises only the failure popup signal.
 */
using System;
using Adventure.Scripts;
using UI.Scripts.Interfaces.UserProfile;
using UI.Scripts.PageTransitions;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Profile
{
    public class UserNameChangeViewModel : IUserNameChangeViewModel
    {
        private readonly Subject<Unit> _updateProfile;

        public UserNameChangeViewModel(string userName, Subject<Unit> updateProfile)
        {
            UserName = userName;
            _updateProfile = updateProfile;
        }

        public string UserName { get; }


        /// <summary>
        /// Only a successful set pushes the update signal, so a failed change triggers no profile
        /// refresh.
        /// </summary>
        public void OnClickDecisionButton(string setData)
        {
            LoadingShortTransition.StartLoading(true);


            Program.Scripts.Components.GameUser.GameUserComponent.Instance.SetUserName(setData)
                .Subscribe(_ =>
                {
                    AdvController.Instance.SetPlayerNameParameter(setData);
                    _successPopupSubject.OnNext(Unit.Default);
                    _updateProfile.OnNext(Unit.Default);
                }, ex =>
                {
                    Debug.Log(ex);
                    _failurePopupSubject.OnNext(Unit.Default);
                });
        }

        private readonly Subject<Unit> _successPopupSubject = new Subject<Unit>();
        public IObservable<Unit> SuccessPopup => _successPopupSubject;

        private readonly Subject<Unit> _failurePopupSubject = new Subject<Unit>();
        public IObservable<Unit> FailurePopup => _failurePopupSubject;
    }
}
