/*
 * Holds the player's owned characters, owned equipment and possession limits as reactive values
 * that screens can observe. Each Reflesh/Refresh method returns an observable whose Do step writes
 * the fetched result into the matching property, so a stored value changes only after a caller
 * subscribes and the fetch emits. RefreshHavingData starts all three fetches together. The
 * Obsolete Update methods write values directly and skip the fetch.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace Program.Scripts.Domains.MyData
{
    public class HavingData
    {
        /// <summary>
        /// The constructor is private, so every caller shares this one instance and its state.
        /// </summary>
        static readonly HavingData _singleInstance= new HavingData();
	    public static HavingData Instance => _singleInstance;
        readonly ReactiveProperty<List<Character.Character>> _havingCharacterList;
        /// <summary>
        /// Each read of this property builds a new derived property that follows the list's Count.
        /// </summary>
        public IReadOnlyReactiveProperty<int> HavingCharacterCount =>
            _havingCharacterList.Select(x => x.Count).ToReactiveProperty();
        public IReadOnlyReactiveProperty<List<Character.Character>> HavingCharacterList => _havingCharacterList;
        readonly ReactiveProperty<Equipments> _havingEquipmentList;
        public IReadOnlyReactiveProperty<int> HavingEquipmentCount => _havingEquipmentList.Select(x => x.Count).ToReactiveProperty();
        public IReadOnlyReactiveProperty<Equipments> HavingEquipmentList => _havingEquipmentList;
        readonly ReactiveProperty<MaxPossessionGroup> _maxPossesion;
        public IReadOnlyReactiveProperty<MaxPossessionGroup> MaxPossesion => _maxPossesion;
        
        HavingData()
        {
            // Both lists start with no value (null) until a refresh or an Update method sets them,
            // while the limits start at 100 for all three slots.
            _havingCharacterList= new ReactiveProperty<List<Character.Character>>();
            _havingEquipmentList= new ReactiveProperty<Equipments>();
            _maxPossesion = new ReactiveProperty<MaxPossessionGroup>(
                new MaxPossessionGroup(100, 100, 100));
        }
        public UniRx.IObservable<Unit> RefleshHavingCharacter()
        {
            return GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                .Do(
                    characterData =>
                    {
                        UpdateCharacterList(characterData);
                    }
                ).AsUnitObservable();
        }
        //使いたくない、回避処置,Refleshでのみ対応すべき
        [Obsolete("使いたくない、回避処置,Refleshでのみ対応すべき")]
        public void UpdateCharacterList(List<Character.Character> list)
        {
            // ReactiveProperty notifies only when the new value differs from the current one, so
            // assigning the same list object again after changing it raises no notification.
            _havingCharacterList.Value = list;
        }
        public UniRx.IObservable<Unit> RefleshHavingEquipment()
        {
            return HavingEquipmentComponent.Instance.GetEquipmentList().Do(
                equipment =>{
                    UpdateEquipmentList(equipment);
                }).AsUnitObservable();
        }
        //使いたくない、回避処置,Refleshでのみ対応すべき
        [Obsolete("使いたくない、回避処置,Refleshでのみ対応すべき")]
        public void UpdateEquipmentList(Equipments list)
        {
            _havingEquipmentList.Value = list;
        }
        public UniRx.IObservable<Unit> RefreshHavingData()
        {
            // WhenAll subscribes to all three fetches at once and emits one Unit after every one
            // has completed. If any of them fails, the combined observable fails.
            return Observable.WhenAll(RefleshHavingCharacter(), RefleshHavingEquipment(), RefreshMaxPossession());
        }

        public UniRx.IObservable<Unit> RefreshMaxPossession()
        {
            return Program.Scripts.Components.GameUser.GameUserComponent.Instance.FindMyself().Do(
                user =>
                {
                    // Replaces all three limits with the fetched user's values, overwriting any
                    // earlier single-slot change made through the Obsolete setters.
                    UpdatePossesion(user.MaxPossessionGroup);
                }
            ).AsUnitObservable();
        }
        // 使いたくない、回避処置,Refleshでのみ対応すべき
        [Obsolete("使いたくない、回避処置,Refleshでのみ対応すべき")]
        public void UpdatePossesion(MaxPossessionGroup after) => _maxPossesion.Value = after;
        // 使いたくない、回避処置,Refleshでのみ対応すべき
        [Obsolete("使いたくない、回避処置,Refleshでのみ対応すべき")]
        public void UpdateCharacterPossesion(int after)=> _maxPossesion.Value = new MaxPossessionGroup(after,_maxPossesion.Value.Equipment,_maxPossesion.Value.Item);
        // 使いたくない、回避処置,Refleshでのみ対応すべき
        [Obsolete("使いたくない、回避処置,Refleshでのみ対応すべき")]
        public void UpdateEquipmentPossesion(int after)=> _maxPossesion.Value = new MaxPossessionGroup(_maxPossesion.Value.Character,after,_maxPossesion.Value.Item);
    }
}
