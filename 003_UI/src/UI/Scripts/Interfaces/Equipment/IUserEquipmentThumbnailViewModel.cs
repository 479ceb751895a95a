/*
 * Declares a user equipment thumbnail: a detail thumbnail, IDs, the equipped character as an int
 * and a list of domain Character objects. Setters cover select number, lock and equipped
 * character, observables cover select-number and equipped-character changes, and three display
 * flags remain.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using UniRx;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface IUserEquipmentThumbnailViewModel
    {
        IDetailEquipmentThumbnailViewModel DetailEquipmentThumbnailViewModel { get; }
        int ID { get; }
        int UserEquipID { get; }
        int EquippedCharacter { get; }
        List<Program.Scripts.Domains.Character.Character> HavingCharacterList { get; }
        IObservable<int> ChangeSelectNumber();
        IObservable<int> ChangeEquipedCharacter();
        void SetSelectNumber(int selectNumber);
        void SetEquipLock(bool equipLock);
        void SetEquipedCharacterID(int characterID);
        bool IsActiveEquipmentName { get; }
        bool IsActiveEquipmentIcon { get; }
        bool IsActiveCharacterThumbnail { get; }
    }
}
