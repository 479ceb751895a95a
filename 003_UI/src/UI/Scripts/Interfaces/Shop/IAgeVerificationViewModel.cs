/*
 * Takes a year and a month on registration and answers through a success popup stream or a failure
 * popup stream.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IAgeVerificationViewModel
    {
        public void OnClickRegistrationButton(uint year, uint month);
        public IObservable<Unit> ShowSuccessPopup { get; }
        public IObservable<Unit> ShowFailurePopup { get; }
    }
}
