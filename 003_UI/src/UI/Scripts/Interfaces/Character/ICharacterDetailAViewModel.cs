/*
 * Character detail data: fixed identity values, three slide-list view models for stats, profile
 * and voices, and the lock and version buttons. Only the lock state is a stream, so it is the one
 * value the view hears about when it changes.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterDetailAViewModel
    {
        int CharacterID { get; }

        int WorldID { get; }

        int Grade { get; }
        
        string CrownName { get; }

        string CharacterName { get; }

        bool IsOwn { get; }

        IStatusDetailSlideListAViewModel StatusDetailSlideListAViewModel { get; }

        IStatusDetailSlideListBViewModel StatusDetailSlideListBViewModel { get; }
        
        IStatusDetailSlideListCViewModel StatusDetailSlideListCViewModel { get; }
        
        void OnClickLockButton();

        IObservable<bool> LockStateChanged { get; }

        string CharacterResourceID { get; }

        void OnClickBattleVersionButton();

        void OnClickFullVersionButton();

        bool IsAcquired { get; }
    }
}
