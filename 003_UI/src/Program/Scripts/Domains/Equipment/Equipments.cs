/*
 * Holds the player's equipment list in a reactive property and the current EquipmentSortAndFilter
 * in a BehaviorSubject, and it derives views from them. EnumurateWithSortFilter applies the
 * current sort and filter, then narrows or reorders the result for the given page type; some pages
 * reorder by material flag. Lookups read the held list directly. RemoveEquipments replaces the
 * list, raises a removal signal and re-emits the current sort/filter. UpdateEquipmentsUpwordValue
 * totals the main, sub and random effect bonuses of a character's four equipped slots into float
 * accumulators, which are exposed as truncated ints.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter;
using Program.Scripts.Domains.Equipment.EquipmentSortFilter.Comparer;
using Program.Scripts.Utils;
using UI.Scripts.Common.SortFilter;
using UI.Scripts.Common.SortFilter.EquipmentSortConditions;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.UnitPage;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Domains.Equipment
{
    public class Equipments
    {
        private IEnumerable<Equipment> _equipments;

        /// <summary>
        /// Starts as the default for the constructor's page type; RemoveEquipments re-emits its
        /// current value so that subscribers refresh.
        /// </summary>
        public BehaviorSubject<EquipmentSortAndFilter> SortFilter;
        /// <summary>
        /// The current held list; every lookup reads it, and ReloadEquipments and RemoveEquipments
        /// replace it.
        /// </summary>
        private readonly ReactiveProperty<IEnumerable<Equipment>> _havingEquipments = new ReactiveProperty<IEnumerable<Equipment>>();
        private readonly Subject<Unit> _onRemovedEquipments = new Subject<Unit>();


        public Equipments(IEnumerable<Equipment> equipments, EquipmentPageType equipmentPageType = EquipmentPageType.EquipmentList)
        {
            _havingEquipments.Value = equipments;
            SortFilter = new BehaviorSubject<EquipmentSortAndFilter>(EquipmentSortAndFilter.Default(equipmentPageType));
        }

        /// <summary>
        /// Count() enumerates the held sequence on each call unless that sequence is a collection.
        /// </summary>
        public int Count => _havingEquipments.Value.Count();

        public IEnumerable<Equipment> HavingEquipments => _havingEquipments.Value;

        public void ReloadEquipments(IEnumerable<Equipment> newEquipments) => _havingEquipments.Value = newEquipments;

        #region Enumurate

        /// <summary>
        /// Carries the intermediate result from EnumurateWithSortFilter into SetMaterialComparer,
        /// which reads it, so SetMaterialComparer only makes sense after _list is set there.
        /// </summary>
        private IEnumerable<Equipment> _list;
        public List<Equipment> EnumurateWithSortFilter(
            EquipmentPageType equipmentPageType = EquipmentPageType.EquipmentList)
        {
            // Apply runs first for every page; the switch then narrows or reorders that result.
            _list = SortFilter.Value.Apply(_havingEquipments.Value);
            switch (equipmentPageType)
            {
                // Base selection keeps only items below max level that are not materials.
                case EquipmentPageType.EquipmentEnchanceBaseSelect:
                    _list = _list.Where(x => x.MaxLevel != x.CurrentLevel && !x.IsMaterial);
                    break;
                // The enhance-material and sale pages reorder by material flag and drop equipped
                // items; sale uses EquipMaterialComaprer, while enhance-material uses
                // MaterialComparer.
                case EquipmentPageType.EquipmentEnhanceMaterialSelect:
                    _list = SetMaterialComparer(false).Where(x => !x.IsEquiped);
                    break;
                case EquipmentPageType.EquipmentSale:
                    _list = SetMaterialComparer(true).Where(x => !x.IsEquiped);
                    break;
                case EquipmentPageType.EquipmentChangeSelect:
                    _list = _list.Where(x => !x.IsMaterial);
                    break;
                // The list page reorders by material flag but keeps every item; page types not
                // listed here keep Apply's result unchanged.
                case EquipmentPageType.EquipmentList:
                    _list = SetMaterialComparer(false);
                    break;
            }

            // ToList forces the lazy filter, sort and page steps to run now, giving the caller a
            // snapshot.
            return _list.ToList();
        }

        /// <summary>
        /// Re-sorts _list by one material comparer in the current SortOrder direction. With
        /// MaterialComparer, ascending puts materials first and descending puts them last;
        /// EquipMaterialComaprer flips that. OrderBy is stable, so items with equal material flags
        /// keep the order that Apply produced.
        /// </summary>
        private IOrderedEnumerable<Equipment> SetMaterialComparer(bool isPriorityMaterial)
        {
            var comparers = new List<SortCondition>()
            {
                !isPriorityMaterial
                    ? new SortCondition() {Comparer = new MaterialComparer()} // 通常の並び替え
                    : new SortCondition() {Comparer = new EquipMaterialComaprer()} // 専用の並び替え
            };
            var innerComparers = comparers.Select(x => x.Comparer).ToList();

            return SortFilter.Value.SortOrder == SortOrder.Ascending
                ? _list
                    .OrderBy(x => x,
                        innerComparers.ThenBy())
                : _list.OrderByDescending(x => x,
                    innerComparers.ThenBy());
        }


        public IEnumerable<Equipment> FindByEquipper(UniqueID characterID)
        {
            // Matches on EquippedCharacterID and copies the result to a list, so a later
            // replacement of the held list does not change it.
            var equipped = _havingEquipments.Value.Where(equip => equip.EquippedCharacterID == characterID);
            return equipped.ToList();
        }

        /// <summary>
        /// Returns null when no held item has this UserEquipID; if IDs repeat, the first match
        /// wins.
        /// </summary>
        public Equipment Find(int havingID)
        {
            return _havingEquipments.Value.FirstOrDefault(e => e.UserEquipID == havingID);
        }

        /// <summary>
        /// Finds the item a character wears in the given slot type, or null if that slot is empty.
        /// </summary>
        public Equipment Find(UniqueID ID, EquipType type)
        {
            return _havingEquipments.Value.FirstOrDefault(e => e.EquippedCharacterID == ID && e.TypeId == type);
        }

        public IEnumerable<Equipment> EnumurateNewEquipment() => _havingEquipments.Value.Where(e => e.IsNew);
        #endregion

        /// <summary>
        /// Copies every item whose UserEquipID is not in ids into a new list before assigning it;
        /// ids that match nothing are ignored. After the list is replaced, it signals
        /// OnRemovedEquipments and then pushes the same sort/filter again so that SortFilter
        /// subscribers re-enumerate.
        /// </summary>
        public void RemoveEquipments(List<int> ids)
        {
           var result = new List<Equipment>(); 
           var enumerable = _havingEquipments.Value.Where(equipment => !ids.Contains(equipment.UserEquipID));
           foreach (var equipment in enumerable)
           {
               result.Add(equipment);
           }
            
           _havingEquipments.Value = result;

            _onRemovedEquipments.OnNext(Unit.Default);
            SortFilter.OnNext(SortFilter.Value);
        }

        /// <summary>
        /// Read-only observable views, so subscribers cannot push values into the underlying
        /// property or subject.
        /// </summary>
        public IObservable<IEnumerable<Equipment>> OnEquipmentsChanged() => _havingEquipments.AsObservable();

        public IObservable<Unit> OnRemovedEquipments() => _onRemovedEquipments.AsObservable();

        #region UpwordValues

        public void UpdateEquipmentsUpwordValue(CharacterListNodeViewModel nodeViewModel)
        {
            UpdateEquipmentsUpwordValue(nodeViewModel.Character);
        }

        /// <summary>
        /// Resets all four totals, then for each of the character's four slots adds the main
        /// effect's raw value. Sub and random effects are added either as raw values or, when
        /// Multiple is set, as a percentage of the character's matching stat. For example, a
        /// Multiple sub effect of 10 on Attack with character Attack 250 adds 10 × 250 / 100 = 25.
        /// </summary>
        public void UpdateEquipmentsUpwordValue(Character.Character character)
        {
            var types = new List<EquipType>() {EquipType.Attack, EquipType.Defense, EquipType.Hp, EquipType.Speed};
            _hpUpwordValue = 0;
            _agilityUpwordValue = 0;
            _attackUpwordValue = 0;
            _defenceUpwordValue = 0;

            foreach (var type in types)
            {
                var e = Find(character.UniqueID, type);
                if (e != null)
                {
                    UpdateEquipmentValue(e.Main.EffectParameterType, e.Main.RawValue);
                    if (e.Sub.Multiple)
                    {
                        // The 100f makes the division floating point, so fractions survive until
                        // the int getters truncate them.
                        UpdateEquipmentValue(e.Sub.EffectParameterType,
                            (e.Sub.RawValue * GetValueCharacter(e.Sub.EffectParameterType, character)) / 100f);
                    }
                    else
                    {
                        UpdateEquipmentValue(e.Sub.EffectParameterType, e.Sub.RawValue);
                    }

                    if (e.Random.Multiple)
                    {
                        UpdateEquipmentValue(e.Random.EffectParameterType,
                            (e.Random.RawValue * GetValueCharacter(e.Random.EffectParameterType, character)) / 100f);
                    }
                    else
                    {
                        UpdateEquipmentValue(e.Random.EffectParameterType, e.Random.RawValue);
                    }
                }
            }
        }

        /// <summary>
        /// Only the four base stats return a value; any other type returns 0, so a Multiple effect
        /// on it contributes 0.
        /// </summary>
        private int GetValueCharacter(SortFilterTypes.EquipRandomSubFilterType type, Character.Character character)
        {
            switch (type)
            {
                case SortFilterTypes.EquipRandomSubFilterType.Hp:
                    return character.Strength.Hp;
                case SortFilterTypes.EquipRandomSubFilterType.Defense:
                    return character.Strength.Defense;
                case SortFilterTypes.EquipRandomSubFilterType.Attack:
                    return character.Strength.Attack;
                case SortFilterTypes.EquipRandomSubFilterType.Agility:
                    return character.Strength.Agility;
            }

            return 0;
        }

        /// <summary>
        /// Float accumulators keep the fractions from percentage bonuses; the public getters cast
        /// to int, truncating toward zero, so 24.9 becomes 24.
        /// </summary>
        private float _hpUpwordValue = 0;
        private float _attackUpwordValue = 0;
        private float _defenceUpwordValue = 0;
        private float _agilityUpwordValue = 0;
        public int HpUpwordValue => (int) _hpUpwordValue;
        public int AttackUpwordValue => (int) _attackUpwordValue;
        public int DefenceUpwordValue => (int) _defenceUpwordValue;
        public int AgilityUpwordValue => (int) _agilityUpwordValue;

        /// <summary>
        /// Adds to the matching total for Hp, Defense, Attack or Agility; values of any other type
        /// are dropped.
        /// </summary>
        private void UpdateEquipmentValue(SortFilterTypes.EquipRandomSubFilterType type, float value)
        {
            switch (type)
            {
                case SortFilterTypes.EquipRandomSubFilterType.Hp:
                    _hpUpwordValue += value;
                    break;
                case SortFilterTypes.EquipRandomSubFilterType.Defense:
                    _defenceUpwordValue += value;
                    break;
                case SortFilterTypes.EquipRandomSubFilterType.Attack:
                    _attackUpwordValue += value;
                    break;
                case SortFilterTypes.EquipRandomSubFilterType.Agility:
                    _agilityUpwordValue += value;
                    break;
            }
        }

        #endregion
    }
}
