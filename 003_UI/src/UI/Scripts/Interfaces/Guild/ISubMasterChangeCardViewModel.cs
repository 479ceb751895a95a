/*
 * A card for a member in the sub-master change list. It can appoint, release, or appoint while
 * releasing, each with check popups and success or failure streams. ReleaseSuccess and
 * AppointmentSuccess are separate methods apart from the click handlers.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface ISubMasterChangeCardViewModel
    {
        IGuildCardUserDataViewModel UserData { get; }
        /// <summary>
        /// Marks the card that belongs to the viewer.
        /// </summary>
        bool IsSelf { get; }
        string SubMasterName { get; }
        void OnClickSubMasterReleaseButton();
        void OnClickSubMasterAppointmentButton();
        void OnClickReleaseButton();
        IObservable<Unit> ShowCheckReleasePopup { get; }
        IObservable<Unit> ShowReleasePopup { get; }
        /// <summary>
        /// The appoint-and-release path has its own check stream, apart from a plain appointment.
        /// </summary>
        void OnClickAppointmentAndReleaseButton();
        void OnClickAppointmentButton();
        IObservable<Unit> ShowCheckAppointmentAndReleasePopup { get; }
        IObservable<Unit> ShowCheckAppointmentPopup { get; }
        IObservable<Unit> ShowAppointmentSuccessPopup { get; }
        IObservable<Unit> ShowAppointmentFailurePopup { get; }
        void ReleaseSuccess();
        void AppointmentSuccess();
    }
}
