/*
 * Sends the entered birth year and month to GameUserComponent and turns the outcome into one of
 * two popup signals for the view.
 */
using System;
using UI.Scripts.Interfaces.Shop;
using Program.Scripts.Components.GameUser;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    public class AgeVerificationViewModel : IAgeVerificationViewModel
    {
        private readonly Subject<Unit> _showSuccessPopupSubject = new Subject<Unit>();
        private readonly Subject<Unit> _showFailurePopupSubject = new Subject<Unit>();

        public AgeVerificationViewModel()
        {
        }

        public void OnClickRegistrationButton(uint year, uint month)
        {
            GameUserComponent.Instance.SetUserBirth(year, month)
                .Subscribe(
                    _ =>
                    {
                        // Fires on each value SetUserBirth emits.
                        _showSuccessPopupSubject.OnNext(Unit.Default);
                    }, 
                    ex =>
                    {
                        // The exception itself is dropped; the view only learns that registration
                        // failed.
                        _showFailurePopupSubject.OnNext(Unit.Default);
                    }
                );
        }
        
        public IObservable<Unit> ShowSuccessPopup => _showSuccessPopupSubject;
        
        public IObservable<Unit> ShowFailurePopup => _showFailurePopupSubject;
    }
}
