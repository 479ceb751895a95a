/*
 * Represents one owned equipment item for the UI by combining fixed master data (name, grade,
 * type, resource id, sale info), an Effects trio and mutable per-user UserData (level, lock,
 * equipped character, selection order, new flag). Most members forward to one of these three
 * sources. Its observables expose UserData's reactive fields or local subjects, so views can
 * follow lock, equip, selection and gray-out changes. Material selection goes through
 * SetSelectNumber, which keeps the local IsSelected flag and UserData.SelectNumber in step, with 0
 * meaning not selected.
 */
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.GachaCategory;
using UniRx;

namespace Program.Scripts.Domains.Equipment
{
    /// <summary>
    /// 装備
    /// </summary>
    public class Equipment : IGachaContent{
        /// <summary>
        /// Only SetSelectNumber writes this field, deriving it from the selection number.
        /// </summary>
        private readonly ReactiveProperty<bool> _isSelected = new();
        /// <summary>
        /// A Subject keeps no current value, so subscribers see only the SetGray calls made after
        /// they subscribe.
        /// </summary>
        private readonly Subject<bool> _grayedOutSubject = new();
        private readonly ID _id;
        private readonly MasterData _master;
        private readonly Effects _effects;
        /// <summary>
        /// MaxLevel returns this constant for every item; it is not read from master data.
        /// </summary>
        private static readonly int MaxLevelDefault = 50;
        /// <summary>
        /// This field is never assigned, so it stays 0, and a character id of 0 therefore means no
        /// character is equipped.
        /// </summary>
        private static readonly int NoCharacterEquipedID;

        private readonly int _count;
        
        public UserData UserData { get; private set; }
        
        public ID ID => _id;
        
        public int Count => _count;
        
        /// <summary>
        /// The price is recomputed on every read from the group's sale info and the current
        /// UserData.Level, so it follows level changes.
        /// </summary>
        public int SellGold => _master.Group.SaleInfo.CalcGoldByLevel(UserData.Level);
        
        public int MaxLevel => MaxLevelDefault;
        
        public int EquipmentID => _id.Value;
        
        public int MasterID => _master.Id;
        
        public EquipmentGroupMaster Group => _master.Group;
        
        /// <summary>
        /// This is the same id as EquipmentID but as decimal text; for example, 42 gives "42".
        /// </summary>
        public string EquipmentId => _id.Value.ToString();
        
        public string EquipmentName => _master.Name;
        
        public string Name => _master.Name;
        
        public string FlavorText => _master.FlavorText;
        
        public int Grade => _master.Grade;
        
        public int Valuation => _master.Valuation;
        
        public EquipType TypeId => _master.Attribute.EquipType;
        
        public string MainEffect => Effects.Main.Name;
        
        public string MainEffectCurrentValue => Effects.Main.Value;
        
        public IObservable<string> ChangeMainEffectValue()
        {
            return Effects.Main.ValueStringObservable;
        }

        public string SubEffect => Effects.Sub.Name;
        
        public string SubEffectValue => Effects.Sub.Value;
        
        public string RandomEffect => Effects.Random.Name;
        
        public string RandomEffectValue => Effects.Random.Value;
        
        public Effect Main => Effects.Main;
        
        public Effect Sub => Effects.Sub;
        
        public Effect Random => Effects.Random;
        
        public int UserEquipID => UserData.UserEquipID;
        
        /// <summary>
        /// This reads the current value of the equipped-character property; its Value is 0 when
        /// nothing is equipped.
        /// </summary>
        public Character.UniqueID EquippedCharacterID => UserData.EquipedCharacter.Value;

        public IObservable<int> ChangeEquipedCharacter()
        {
            // Each UniqueID the property emits is projected to its raw int Value.
            return UserData.EquipedCharacter.Select(x => x.Value);
        }
        
        public void SetEquipedCharacterID(int characterId)
        {
            // Passing 0 makes IsEquiped false, because 0 is the no-character id.
            UserData.EquipedCharacter.Value = new Character.UniqueID(characterId);
        }
        
        public bool IsEquiped => EquippedCharacterID.Value != NoCharacterEquipedID;

        public IReadOnlyReactiveProperty<bool> IsSelected => _isSelected;

        public bool IsLock => UserData.LockState.Value;

        public bool IsMaterial => _master.Attribute.IsMaterialItem;
        
        public void SetEquipLock(bool equipLock)
        {
            // This changes only the local lock state held in UserData; nothing here calls the
            // server.
            UserData.LockState.Value = equipLock;
        }
        
        public IObservable<bool> IsLockObservable => UserData.LockState;

        public bool IsTouchable => true;

        public IObservable<bool> OnSelectedChanged() => _isSelected.AsObservable();
        
        public int CurrentLevel => UserData.Level;

        public bool IsNew => UserData.IsNew.Value;

        public IObservable<bool> OnGrayedOutAsObservable => _grayedOutSubject.AsObservable();

        public void SetGray(bool isGray)
        {
            // Every call emits, even when the flag is unchanged, because a Subject does not filter
            // repeated values.
            _grayedOutSubject.OnNext(isGray);
        }

        public IObservable<int> ChangeSelectNumber()
        {
            return UserData.SelectNumber;
        }

        /// <summary>
        /// 素材が選ばれた時
        /// </summary>
        /// <param name="selectNumber">選ばれた順番</param>
        public void Selected(int selectNumber)
        {
            SetSelectNumber(selectNumber);
        }

        /// <summary>
        /// 素材選択が解除された時
        /// </summary>
        public void Unselected()
        {
            // Unselecting writes the reserved 0, which turns IsSelected off.
            SetSelectNumber(NO_SELECTED_NUMBER);
        }

        /// <summary>
        /// Any number other than 0 counts as selected, including negative numbers.
        /// </summary>
        public void SetSelectNumber(int selectNumber)
        {
            // IsSelected is updated before SelectNumber, so its subscribers still read the old
            // number; for example, Selected(3) raises IsSelected true while GetSelectNumber still
            // returns the previous order.
            _isSelected.Value = selectNumber != NO_SELECTED_NUMBER;
            UserData.SelectNumber.Value = selectNumber;
        }

        public int GetSelectNumber()
        {
            return UserData.SelectNumber.Value;
        }

        public int CurrentLevelExperiencePoint => UserData.CurrentLevelExperiencePoint;

        public int NextLevelExperiencePoint => UserData.NextLevelExperiencePoint;

        public Effects Effects => _effects;

        public string EquipmentResourceId => _master.ResourceID.Value;

        private const int NO_SELECTED_NUMBER = 0;

        /// <summary>
        /// The constructor keeps references to master, effects and userData as given, without
        /// validation.
        /// </summary>
        public Equipment(ID id, MasterData master, Effects effects, UserData userData, int count)
        {
            _id = id;
            _master = master;
            _effects = effects;
            UserData = userData;
            _count = count;
        }
    }
}
