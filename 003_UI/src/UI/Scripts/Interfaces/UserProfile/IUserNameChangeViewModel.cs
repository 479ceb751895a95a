/*
 * Shows the current name, takes the new one on decision, and answers through success or failure
 * popup streams.
 */
using UniRx;

namespace UI.Scripts.Interfaces.UserProfile
{
    public interface IUserNameChangeViewModel
    {
        public string UserName { get; }

        public void OnClickDecisionButton(string setData);
        public IObservable<Unit> SuccessPopup { get; }
        public IObservable<Unit> FailurePopup { get; }
    }
}
