/*
 * Keeps the state of the character enhancement screens: owned characters, parties, equipment, and
 * the gold and experience tables. Subjects hold the chosen base, the sort filters, the chosen
 * materials and the current stage; derived observables build candidate lists and totals from them.
 * DoEnhance sends the request and shows the result popup. It then waits for both the data refresh
 * and a call to EndEnhanceResult before moving to the next stage. So the result screen must call
 * EndEnhanceResult, or the stage never advances.
 */
using UI.Scripts.Parts;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Route;
using UI.Scripts.PageTransitions.Unit;
using Program.Scripts.Components.Character;
using System.Linq;
using UI.Scripts.UIEnum;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Party;
using UniRx;

namespace Program.Scripts.Domains.Character.Enhance
{
    public class CharacterEnhanceStateStore
    {
        /// <summary>
        /// Each new filter pushed here recomputes BaseSelectCharacterList.
        /// </summary>
        public readonly BehaviorSubject<CharacterSortFilter.CharacterSortFilter> BaseSortFileter;
        public readonly BehaviorSubject<Character> BaseSelectCharacter;
        public readonly BehaviorSubject<CharacterSortFilter.CharacterSortFilter> MaterialSortFilter;
        public readonly BehaviorSubject<Unit> ConfirmSubject;
        /// <summary>
        /// The chosen materials. It drives SelectCharacterListByMaterial, the experience and gold
        /// totals, the warning checks, and the IDs DoEnhance sends.
        /// </summary>
        public readonly ReactiveCollection<Character> SelelectCharacterCollection;

        /// <summary>
        /// IsShowGradeLock reports true for a material at this grade or higher, e.g. grade 5 yes,
        /// grade 4 no.
        /// </summary>
        const int LOCK_GRADE = 5;
        /// <summary>
        /// Signalled by EndEnhanceResult. DoEnhance zips it with the refresh, so the state update
        /// waits for both.
        /// </summary>
        Subject<Unit> _endEnhanceResult = new Subject<Unit>();
        /// <summary>
        /// Emitted only when an enhancement leaves the base at max level and the flow returns to
        /// base choice.
        /// </summary>
        public Subject<Unit> PageInSubject = new Subject<Unit>();
        public BehaviorSubject<UI.Scripts.UIEnum.CharacterEnhanceState> Stage;

        public CharacterEnhanceStateStore(List<Character> characterlList, List<Domains.Party.Party> partys, List<Equipment.Equipment> equipments,
                                          List<CharacterEnhancementGold> enhanceConsumeGoldList,
                                          List<AcquisitionExperienceTable> acquisitionExperienceTables,
                                          List<CharacterExperienceTable> characterExperianceTables)
        {
            _havingCharacterlList = characterlList;
            _havingParties = partys;
            _havingEquipments = equipments;
            _enhanceConsumeGoldList = enhanceConsumeGoldList;
            _acquisitionExperienceTables = acquisitionExperienceTables;
            CharacterExperianceTables = characterExperianceTables;
            // Null means no base is chosen yet; MaterialSelectCharacterList yields nothing until a
            // base is set.
            BaseSelectCharacter = new BehaviorSubject<Character>(null);
            BaseSortFileter = new BehaviorSubject<CharacterSortFilter.CharacterSortFilter>(CharacterSortFilter.CharacterSortFilter.Default(CharacterSortEnums.PageType.EnchanceBaseSelect));
            // Ascending order here makes MaterialSelectCharacterList put material-type characters
            // first by default.
            MaterialSortFilter = new BehaviorSubject<CharacterSortFilter.CharacterSortFilter>(CharacterSortFilter.CharacterSortFilter.Default(CharacterSortEnums.PageType.EnhanceMaterialSelect)
                                                                           .WithSortOrder(UI.Scripts.UIEnum.SortOrder.Ascending, CharacterSortEnums.PageType.EnhanceMaterialSelect));
            SelelectCharacterCollection = new ReactiveCollection<Character>();
            ConfirmSubject = new BehaviorSubject<Unit>(Unit.Default);
            Stage = new BehaviorSubject<UI.Scripts.UIEnum.CharacterEnhanceState>(UI.Scripts.UIEnum.CharacterEnhanceState.ChoiceBase);
        }

        /// <summary>
        /// Each read recomputes every character's equipment info and organized flag from the
        /// current equipment and party lists, then returns the same list object. After
        /// RefleshAfterEnhance swaps the lists, the next read shows the new data.
        /// </summary>
        public List<Character> HavingCharacterList
        {
            get
            {
                _havingCharacterlList.ForEach(chara =>
                {
                    IEnumerable<Equipment.Equipment> equipments = _havingEquipments.Where(y => y.EquippedCharacterID == chara.UniqueID);
                    chara.Strength.SetEquipmentInfo(equipments);

                    // A character counts as organized when any non-null slot in any party holds a
                    // unit whose character has the same UniqueID.
                    var isOrganzed = _havingParties.SelectMany(x => x.PartyMap.Values).Where(x => x != null).Any(x => x.Character.UniqueID.Equals(chara.UniqueID));
                    chara.UserSettings.SetOrganzed(isOrganzed);
                });

                return _havingCharacterlList;
            }

        }
        public List<CharacterExperienceTable> CharacterExperianceTables { get; private set; }

        public IObservable<IEnumerable<Character>> BaseSelectCharacterList => BaseSortFileter.Select(condition =>
        {
            // Material-type and max-level characters are left out, since they cannot be enhanced
            // as a base.
            var charctersList = HavingCharacterList.Where(x => !(x.IsMaterialType || x.Strength.IsMaxLevel));
            return condition.Apply(charctersList);
        });

        public IObservable<IOrderedEnumerable<Character>> MaterialSelectCharacterList => MaterialSortFilter.Select(condition =>
                                                                                                                  {
                                                                                                                      // The base itself is excluded. While no base is
                                                                                                                      // chosen the predicate is false for everyone, so the
                                                                                                                      // list is empty.
                                                                                                                      var charctersList = HavingCharacterList.Where(y => BaseSelectCharacter.Value != null && y.UniqueID != BaseSelectCharacter.Value.UniqueID);
                                                                                                                      var filteredList = condition.Apply(charctersList);

                                                                                                                      // OrderBy is stable and is applied after the filter,
                                                                                                                      // so it becomes the main key and the filter's order
                                                                                                                      // holds within each group. False sorts before true,
                                                                                                                      // so ascending puts material types first and
                                                                                                                      // descending puts them last.
                                                                                                                      if (condition.SortOrder == UI.Scripts.UIEnum.SortOrder.Ascending)
                                                                                                                          return filteredList.OrderBy(x => !x.IsMaterialType);

                                                                                                                      return filteredList.OrderByDescending(x => !x.IsMaterialType);
                                                                                                                  });

        /// <summary>
        /// ObserveCountChanged(true) emits the current count on subscribe. Afterwards a new
        /// snapshot list is produced only when the count changes, so a replacement that keeps the
        /// count emits nothing.
        /// </summary>
        public IObservable<List<Character>> SelectCharacterListByMaterial => SelelectCharacterCollection
                                                                             .ObserveCountChanged(true)
                                                                             .DistinctUntilChanged()
                                                                             .Select(x => SelelectCharacterCollection.ToList());

        /// <summary>
        /// For each material, the first table row with its grade and material type is used; First
        /// throws if there is none. The bonus applies when the material shares the base's element
        /// or is NORMAL. Example: two materials worth 100 each, one same element, gives 150 + 100 =
        /// 250. BaseSelectCharacter must be set before materials emit.
        /// </summary>
        public IObservable<long> TotalAcquisitionExperience => SelectCharacterListByMaterial
                                                               .Select(selectCharaList => selectCharaList.Select(y => _acquisitionExperienceTables.First(z => z.Grade == y.Spec.Grade.Value &&
                                                                                                                                                              z.MaterialType == y.Group.MaterialType).GetAcquireExperience(y.Group.Element == BaseSelectCharacter.Value.Group.Element || y.Group.Element == Element.NORMAL)).Sum())
                                                                 .DistinctUntilChanged();

        /// <summary>
        /// Gold per material is looked up by the base's grade. Each access of this property builds
        /// a new subscription and ReactiveProperty.
        /// </summary>
        public IReadOnlyReactiveProperty<int> RequireGoldByBaseSelectCharacter => BaseSelectCharacter
                                                                                  .Select(x => _enhanceConsumeGoldList.FirstOrDefault(y => y.CharacterGrade == x.Spec.Grade.Value))
                                                                                  .Select(x => x.ConsumeGold).DistinctUntilChanged().ToReactiveProperty();

        /// <summary>
        /// Each material adds the same per-base gold, so the total is count times that value, e.g.
        /// 3 materials at 500 gives 1500.
        /// </summary>
        public IReadOnlyReactiveProperty<int> TotalRequireGold => SelectCharacterListByMaterial.Select(x => x.Sum(_ => RequireGoldByBaseSelectCharacter.Value)).DistinctUntilChanged().ToReactiveProperty();

        /// <summary>
        /// True when any chosen material is the EquippedCharacterID of any owned equipment.
        /// </summary>
        public bool IsSelectCharaHasEquipment()
        {
            return SelelectCharacterCollection.Any(chara => _havingEquipments.Any(equip => equip.EquippedCharacterID == chara.UniqueID));
        }

        public bool IsShowGradeLock()
        {
            return SelelectCharacterCollection.Any(x => x.Spec.Grade.Value >= LOCK_GRADE);
        }

        public bool IsShowLockChara()
        {
            return SelelectCharacterCollection.Any(x => x.UserSettings.IsLock.Value);
        }

        public bool IsOrganizedChara()
        {
            // IsOrganzed is set by reads of HavingCharacterList, so this reflects the last time
            // that list was read.
            return SelelectCharacterCollection.Any(x => x.UserSettings.IsOrganzed);
        }

        List<Character> _havingCharacterlList;
        List<Domains.Party.Party> _havingParties;
        List<Equipment.Equipment> _havingEquipments;

        readonly List<CharacterEnhancementGold> _enhanceConsumeGoldList;
        readonly List<AcquisitionExperienceTable> _acquisitionExperienceTables;

        /// <summary>
        /// BaseSelectCharacter must be non-null. Zip pairs the first refresh completion with the
        /// first EndEnhanceResult signal, and First keeps only that pair. Loading is ended twice:
        /// once when the response arrives, and again after the wait, because EndEnhanceResult may
        /// have restarted it.
        /// </summary>
        public void DoEnhance()
        {
            UI.Scripts.PageTransitions.LoadingShortTransition.StartLoading(true);

            UniqueID baseCharaId = BaseSelectCharacter.Value.UniqueID;
            List<UniqueID> materialCharaIds = SelelectCharacterCollection.Select(x => x.UniqueID).ToList();

            CharacterEnhanceComponent.Instance.Enhance(baseCharaId, materialCharaIds)
            .Do(result =>
            {
                UI.Scripts.PageTransitions.LoadingShortTransition.EndLoading();
                var transition = PopupController.Instance.GetTransition<CharacterEnhanceResultTransition>();
                transition.Bind(this, result);
                TransitionController.Instance.Transition(transition);

            })
            .SelectMany(result => Observable.Zip(RefleshAfterEnhance(), _endEnhanceResult, (u1, u2) => result))
            .First()
            .Subscribe(result =>
            {
                UI.Scripts.PageTransitions.LoadingShortTransition.EndLoading();
                // A max-level base cannot be enhanced further, so the flow returns to base choice.
                // Otherwise it stays on material choice with the same base.
                if (result.CharacterDetail.Character.Strength.IsMaxLevel)
                {
                    Stage.OnNext(UI.Scripts.UIEnum.CharacterEnhanceState.ChoiceBase);
                    SelelectCharacterCollection.Clear();
                    PageInSubject.OnNext(Unit.Default);
                }
                else
                {
                    Stage.OnNext(UI.Scripts.UIEnum.CharacterEnhanceState.ChoiceMaterials);
                    // The base is taken from the refreshed list so it carries post-enhance data.
                    // The Zip guarantees the refresh has replaced the list by now; First throws if
                    // the ID is absent.
                    Character enhanceChara = HavingCharacterList.First(x => x.UniqueID == result.CharacterDetail.GetID());
                    BaseSelectCharacter.OnNext(enhanceChara);
                    SelelectCharacterCollection.Clear();
                }
            });

        }

        /// <summary>
        /// Runs four fetches at once; WhenAll emits once all complete. Each Do clears the old list
        /// before repointing the field, so anyone else still holding that old list, such as the
        /// list the constructor received, sees it emptied.
        /// </summary>
        IObservable<Unit> RefleshAfterEnhance()
        {
            var reflashCharacters = GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                                    .Do((List<Character> characters) =>
                                    {
                                        _havingCharacterlList.Clear();
                                        _havingCharacterlList = characters
                                            .ToList();
                                    })
                                    .AsUnitObservable();

            IObservable<Unit> reflashEquipments = HavingEquipmentComponent.Instance.GetEquipmentList()
                                                  .Do(equipments =>
                                                  {
                                                      _havingEquipments.Clear();
                                                      // Stored in the equipment-list sort order that
                                                      // EnumurateWithSortFilter produces for
                                                      // EquipmentPageType.EquipmentList.
                                                      _havingEquipments = equipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList);
                                                  })
                                                  .AsUnitObservable();

            IObservable<Unit> reflashGold = Program.Scripts.Domains.MyData.ConsumableCurrencyData.Instance.RefleshGold();

            IObservable<Unit> reflashParties = PartyComponent.Instance.GetList()
                                               .Do(listParties =>
                                               {
                                                   _havingParties.Clear();
                                                   _havingParties = listParties;
                                               })
                                               .AsUnitObservable();

            return Observable.WhenAll(reflashCharacters, reflashEquipments, reflashGold, reflashParties);
        }

        /// <summary>
        /// Starts loading if it is not already running, so the wait for the refresh shows loading;
        /// DoEnhance's subscriber ends it. _endEnhanceResult is a plain Subject, so only a call
        /// made after DoEnhance has received its response reaches the waiting Zip.
        /// </summary>
        public void EndEnhanceResult()
        {
            if (!UI.Scripts.PageTransitions.LoadingShortTransition.IsLoading())
                UI.Scripts.PageTransitions.LoadingShortTransition.StartLoading(true);
            _endEnhanceResult.OnNext(Unit.Default);
        }
    }
}
