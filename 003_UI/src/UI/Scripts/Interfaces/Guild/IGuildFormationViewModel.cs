/*
 * Guild founding contract: an establish tap with the name, Unit streams for the duplicate-name
 * warning and the success and failure popups, and a tap to the user's guild.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildFormationViewModel
    {
        void OnClickEstablishButton(string guildName);
        IObservable<Unit> RequestWarningDuplicatedName { get; }
        IObservable<Unit> ShowEstablishSuccessPopup { get; }
        IObservable<Unit> ShowEstablishFailurePopup { get; }
        void OnClickMyGuildButton();
    }
}
