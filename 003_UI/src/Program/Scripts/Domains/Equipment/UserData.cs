/*
 * Per-user state of one owned equipment. The equipping character, lock state, new flag and
 * selection number are reactive properties that other code can observe and set. The user equip ID,
 * acquisition time and level data are fixed at construction.
 */
using System;
using Program.Scripts.Domains.Character;
using UniRx;

namespace Program.Scripts.Domains.Equipment
{

    public class UserData
    {
        private readonly Level _level;

        public UserData(UniqueID equipedCharacter, int userEquipID, bool lockState, Level level, bool isNew, int selectNumber, DateTime acquireAt)
        {
            EquipedCharacter = new ReactiveProperty<UniqueID>( equipedCharacter );
            UserEquipID = userEquipID;
            LockState = new BoolReactiveProperty(lockState);
            _level = level;
            AcquireAt = acquireAt;
            IsNew = new BoolReactiveProperty(isNew);
            SelectNumber =  new IntReactiveProperty(selectNumber);
        }
    
        public ReactiveProperty<UniqueID> EquipedCharacter { get; private set; }
        public int UserEquipID { get; private set; }
        public ReactiveProperty<bool> LockState { get; private set; }
        /// <summary>
        /// The level and both experience values come from the Level object passed in, which this
        /// class never replaces.
        /// </summary>
        public int Level => _level.LevelValue;
        public ReactiveProperty<bool> IsNew { get; private set; }
        public ReactiveProperty<int> SelectNumber { get; private set; }
        public int CurrentLevelExperiencePoint => _level.CurrentLevelExperiencePoint;
        public int NextLevelExperiencePoint => _level.NextLevelExperiencePoint;
        public DateTime AcquireAt { get; private set; }
    }
}
