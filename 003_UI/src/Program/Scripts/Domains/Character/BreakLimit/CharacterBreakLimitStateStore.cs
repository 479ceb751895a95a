/*
 * Holds the state of a character limit-break flow. It keeps the owned characters, equipment,
 * parties, items and material tables it was given, plus reactive subjects for the current stage,
 * the chosen base character, that character's sort filter and the chosen material character. The
 * candidate lists and the required material entry are derived reactively from those subjects. The
 * check methods read the subjects' current values, so both characters must be chosen before they
 * are called. DoBreakLimit sends the request and shows the result popup. It then waits for both a
 * full data reload and EndBreakLimitResult before it resets every subject back to base selection.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.PageViewModels.Equipment;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.Party;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Item;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Voice;
using UniRx;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;

namespace Program.Scripts.Domains.Character.BreakLimit
{
    public class CharacterBreakLimitStateStore
    {
        /// <summary>
        /// Fires when the result popup is closed. DoBreakLimit zips it with the reload, so the
        /// reset waits for both.
        /// </summary>
        private readonly Subject<Unit> _endBreakLimitResult = new Subject<Unit>();

        private List<Character> _havingCharacterlList;
        public List<Character> HavingCharacterList
        {
            get
            {
                // Every read re-attaches each character's equipped items and sets whether any
                // non-null party slot holds it. Callers therefore see current equipment and party
                // flags, but each access walks every party slot once per character.
                _havingCharacterlList.ForEach( x =>
                {
                    IEnumerable<Equipment.Equipment> eqs = _havingEquipments.Where( y => y.EquippedCharacterID == x.UniqueID );
                    var isOrganized = HavingParties
                        .SelectMany( y => y.PartyMap.Values )
                        .Where( y => y != null )
                        .Any( y => y.Character.UniqueID.Equals( x.UniqueID ) );
                    x.Strength.SetEquipmentInfo( eqs );
                    x.UserSettings.SetOrganzed( isOrganized );
                } );
                return _havingCharacterlList;
            }
        }

        private List<Equipment.Equipment> _havingEquipments;

        public readonly List<BreakLimitMaterial> BreakLimitMaterials;

        public readonly BehaviorSubject<CharacterBreakLimitState> Stage;
        public readonly BehaviorSubject<Character> BaseSelectCharacter;
        public readonly BehaviorSubject<CharacterSortFilter.CharacterSortFilter> BaseSortFileter;
        public readonly BehaviorSubject<Character> MaterialSelectCharacter;

        /// <summary>
        /// A material character at grade 5 or higher makes IsShowGradeLock return true.
        /// </summary>
        private const int LOCK_GRADE = 5;

        /// <summary>
        /// When the base character's burst count is one below this (4 with the value 5), the break
        /// in progress is the last one, so DoBreakLimit plays the end voice.
        /// </summary>
        private int BREAK_LIMIT_BURST_MAX = 5;

        public readonly Subject<Unit> ReturnToSelectPage = new Subject<Unit>();

        public CharacterBreakLimitStateStore(List<Character> havingCharacterlList,
            List<Party.Party> havingParties, List<Equipment.Equipment> havingEquipments, List<Item.Item> havingItemList, List<BreakLimitMaterial> breakLimitMaterials)
        {
            _havingCharacterlList = havingCharacterlList;
            HavingParties = havingParties;
            _havingEquipments = havingEquipments;
            HavingItemList = havingItemList;
            BreakLimitMaterials = breakLimitMaterials;

            BaseSelectCharacter = new BehaviorSubject<Character>(null);
            BaseSortFileter = new BehaviorSubject<CharacterSortFilter.CharacterSortFilter>( CharacterSortFilter.CharacterSortFilter.Default( CharacterSortEnums.PageType.BreakLimitBaseSelect ) );
            Stage = new BehaviorSubject<CharacterBreakLimitState>( CharacterBreakLimitState.BaseSelect );
            MaterialSelectCharacter = new BehaviorSubject<Character>(null);

        }

        public List<Party.Party> HavingParties { get; private set; }

        public List<Item.Item> HavingItemList { get; private set; }

        public IObservable<IEnumerable<Character>> BaseSelectCharacterList
        {
            get
            {
                // Emits again on every filter change. Only characters with IsLimitBreakable are
                // passed to the filter, and the list is read inside the lambda, so an emission
                // after a reload uses the replaced list.
                return BaseSortFileter
                    .Select( condition =>
                    {
                        var havingCharacterList = HavingCharacterList.Where( x => x.IsLimitBreakable );
                        return condition.Apply( havingCharacterList );
                    } );
            }
        }

        public IObservable<IEnumerable<Character>> BreakLimitMaterialList
        {
            get
            {
                // A null selection is dropped, so clearing the base character emits nothing.
                // Candidates share the base's group ID, and the base itself is excluded by unique
                // ID.
                return BaseSelectCharacter
                    .Where( x => x != null )
                    .Select( x =>
                    {
                        return HavingCharacterList.Where( y => y.UniqueID != x.UniqueID && y.Group.GroupID == x.Group.GroupID );
                    } );
            }
        }

        public IObservable<BreakLimitMaterial> NeedBreakLimitItems
        {
            get
            {
                return MaterialSelectCharacter
                    .Select( x =>
                    {
                        // A null material emits null rather than being filtered out, so
                        // subscribers can clear what they show.
                        if( x == null ) return null;
                        // Matches the material character's element and grade with the base
                        // character's valuation. First throws if no entry matches, and it reads
                        // BaseSelectCharacter.Value, so a base must already be chosen.
                        return BreakLimitMaterials.First( y =>
                            y.Element == x.Group.Element &&
                            y.Grade == x.Spec.Grade &&
                            y.Valuation == BaseSelectCharacter.Value.Group.Valuation );
                    } );
            }
        }

        public bool IsSelectCharaHasEquipment()
        {
            return _havingEquipments.Any( equip => equip.EquippedCharacterID == MaterialSelectCharacter.Value.UniqueID );
        }

        /// <summary>
        /// Selects the material entry by the base's element and valuation and the material
        /// character's grade. It returns true when any required item is absent from the inventory
        /// or held below ConsumeCount; for example, holding 2 of an item that needs 3 gives true.
        /// </summary>
        public bool IsNotEnoughBreakLimitMaterials()
        {
            Character chara = BaseSelectCharacter.Value;
            Character materialChara = MaterialSelectCharacter.Value;

            var material = BreakLimitMaterials.First( x => x.Element == chara.Group.Element &&
                                                           x.Grade == materialChara.Spec.Grade &&
                                                           x.Valuation == chara.Group.Valuation );
            return material.BreakLimitItemList.Any( require =>
            {
                var itemData = HavingItemList.FirstOrDefault( item => item.ID == require.ItemID );
                return itemData == null || itemData.Count < require.ConsumeCount;
            } );
        }

        public bool IsNotEnoughGold()
        {
            Character chara = BaseSelectCharacter.Value;
            Character materialChara = MaterialSelectCharacter.Value;

            var material = BreakLimitMaterials.First( x => x.Element == chara.Group.Element &&
                                                           x.Grade == materialChara.Spec.Grade &&
                                                           x.Valuation == chara.Group.Valuation );
            // The comparison is strict, so gold exactly equal to RequireGold counts as enough.
            return material.RequireGold > ConsumableCurrencyData.Instance.Gold.Value.Value;
        }

        public bool IsShowGradeLock()
        {
            return MaterialSelectCharacter.Value.Spec.Grade.Value >= LOCK_GRADE;
        }

        public bool IsShowLockChara()
        {
            return (MaterialSelectCharacter.Value.UserSettings.IsLock).Value;
        }

        public bool IsOrganizedChara()
        {
            // The same party scan the character list getter uses, here applied to the selected
            // material character.
            return HavingParties
                .SelectMany( y => y.PartyMap.Values )
                .Where( y => y != null )
                .Any( y => y.Character.UniqueID.Equals( MaterialSelectCharacter.Value.UniqueID ) );
        }

        /// <summary>
        /// Starts the loading overlay and plays a voice before the request. The resets that follow
        /// run in both the success and error branches, so the page always returns to base
        /// selection.
        /// </summary>
        public void DoBreakLimit()
        {
            LoadingShortTransition.StartLoading(true);

            var voiceType = CharaVoiceType.UnitLimitBreak;
            // With a maximum of 5, a base character at burst 4 gets UnitLimitBreakEnd, and any
            // lower burst gets UnitLimitBreak.
            if(BaseSelectCharacter.Value.Strength.Burst == BREAK_LIMIT_BURST_MAX - 1)
            {
                voiceType = CharaVoiceType.UnitLimitBreakEnd;
            }
            CharaVoicePlayer.PlayVoice(voiceType, BaseSelectCharacter.Value.ResourceID.Value, 1);

            // Both IDs are captured now because the subjects are set to null once the flow ends.
            var baseUniqueID = BaseSelectCharacter.Value.UniqueID;
            var materialUniqueID = MaterialSelectCharacter.Value.UniqueID;

            CharacterBreakLimitComponent.Instance.BreakLimit( baseUniqueID, materialUniqueID.Value )
                .Do( result =>
                {
                    // Loading is ended as soon as the response arrives so the result popup can be
                    // shown. EndBreakLimitResult may start it again.
                    LoadingShortTransition.EndLoading(null);

                    var transition = PopupController.Instance.GetTransition<UnitBreakLimitResultTransition>();
                    transition.Bind( this, result );
                    TransitionController.Instance.Transition( transition );
                } )
                .SelectMany( result =>
                {
                    // Zip emits only once the reload has finished and the popup has signalled its
                    // close. First takes that single pair and completes.
                    return Observable.Zip(
                        RefleshAfterBreakLimit(),
                        _endBreakLimitResult,
                        ( u1, u2 ) => result
                    );
                } )
                .First()
                .Subscribe( result =>
                {
                    LoadingShortTransition.EndLoading(null);

                    // Pushing the unchanged filter back in makes BaseSelectCharacterList emit
                    // again, built from the reloaded characters.
                    BaseSortFileter.OnNext( this.BaseSortFileter.Value );
                    Stage.OnNext( CharacterBreakLimitState.BaseSelect );
                    BaseSelectCharacter.OnNext( null );
                    MaterialSelectCharacter.OnNext( null );
                    ReturnToSelectPage.OnNext(Unit.Default);
                },
                error =>
                {
                    // The error path resets the same state but does not re-push the filter, so the
                    // base list is not rebuilt.
                    LoadingShortTransition.EndLoading(null);

                    Stage.OnNext( CharacterBreakLimitState.BaseSelect );
                    BaseSelectCharacter.OnNext( null );
                    MaterialSelectCharacter.OnNext( null );
                    ReturnToSelectPage.OnNext(Unit.Default);
                } );
        }

        /// <summary>
        /// Reloads characters, equipment, gold, parties and items in parallel. WhenAll completes
        /// only after all five complete. Each Do step empties the old list and then points the
        /// field or property at the new one.
        /// </summary>
        private IObservable<Unit> RefleshAfterBreakLimit()
        {
            IObservable<Unit> reflashChracter = GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                .Do( characters =>
                {
                    // Clear empties the list object that was passed to the constructor, so any
                    // other holder of that object sees it emptied too.
                    _havingCharacterlList.Clear();
                    _havingCharacterlList = characters.ToList();
                } )
                .AsUnitObservable();

            IObservable<Unit> reflashEquipment = HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do( equipments =>
                 {
                    _havingEquipments.Clear();
                    _havingEquipments = equipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList);
                 } )
                .AsUnitObservable();

            IObservable<Unit> reflashMyData = ConsumableCurrencyData.Instance.RefleshGold();


            IObservable<Unit> reflashParty = PartyComponent.Instance.GetList()
                .Do( listParties =>
                {
                    HavingParties.Clear();
                    HavingParties = listParties;
                } )
                .AsUnitObservable();

            IObservable<Unit> reflashItems = HavingItemComponent.Instance.GetEvolutionMaterialList()
                .Do( materials =>
                {
                    HavingItemList.Clear();
                    HavingItemList = materials;
                } )
                .AsUnitObservable();

             // If any of the five reloads errors, WhenAll errors, and DoBreakLimit goes to its
             // error branch.
             return Observable.WhenAll( reflashChracter, reflashEquipment, reflashMyData, reflashParty, reflashItems );
        }

        public void EndBreakLimitResult()
        {
            // Restarts loading only when it is not already showing. This covers a reload that is
            // still running when the popup closes.
            if(!LoadingShortTransition.IsLoading())
            {
                LoadingShortTransition.StartLoading(true);
            }
            
            _endBreakLimitResult.OnNext(Unit.Default);
        }
    }
}
