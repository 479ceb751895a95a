/*
 * A card for a member who can receive the master role: one click delegates, followed by a success
 * or failure stream.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IMasterDelegationCardViewModel
    {
        IGuildCardUserDataViewModel UserData { get; }
        void OnClickMasterDelegation();
        IObservable<Unit> ShowSuccessDelegationPopup { get; }
        IObservable<Unit> ShowFailureDelegationPopup { get; }
    }
}
