/*
 * Holds the evolution flow's state across pages: owned characters, parties, equipment, materials
 * and the per-grade gold table. Pushing a character into CharacterSelectObserver starts three
 * requests: the current detail, the predicted evolved detail and the experience table. Their
 * zipped result becomes CurrentSelectInfomation and is emitted on SelectCharaEvolutionInformation.
 * DoEvolution calls the evolution API and opens the result transition. It then refreshes
 * characters, materials and gold, and waits for EndEvolutionResult. Only then does it signal
 * ReturnToSelectPage, close popups and re-emit the sort filter so the base list rebuilds. If the
 * evolution opened an episode, a popup offers to read it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Program.Scripts.Components;
using Program.Scripts.Components.Character;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;

using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.PageTransitions;

using UnityEngine;

using UniRx;


namespace Program.Scripts.Domains.Character.Evolution
{
    //進化演出までページ間で持ち回す情報
    public class CharacterEvolutionStateStore
    {
        /// <summary>
        /// Common popup ID used both to open the episode-release popup and to listen for its button
        /// selection.
        /// </summary>
        const int POPUP_RELEASE_CHARECTER_EPISODE = 308;
        List<Character> _havingCharacterList;
        /// <summary>
        /// Read only by HavingCharacterList, to attach equipment to each character.
        /// </summary>
        readonly List<Equipment.Equipment> _havingHavingEquipmentList;
        /// <summary>
        /// Not readonly, because RefleshAfterEvolution swaps in a new list from the server.
        /// </summary>
        List<Item.Item> _havingMaterials;
        readonly List<EvolutionConsumptionGold> _consumptionGolds;
        public readonly Subject<Unit> ReturnToSelectPage;
        /// <summary>
        /// Starts as null. The constructor's Where drops that null, so no request runs until a real
        /// character is pushed.
        /// </summary>
        readonly BehaviorSubject<Character> _baseSelectCharacter;

        public CharacterEvolutionStateStore(List<Character> characterList,
            List<Party.Party> parties,
            List<Equipment.Equipment> havingEquipmentList,
            List<Item.Item> havingMaterials,
            List<EvolutionConsumptionGold> consumptionGolds)
        {
            _havingCharacterList = characterList;
            HavingParties = parties;
            _havingHavingEquipmentList = havingEquipmentList;
            _havingMaterials = havingMaterials;
            _consumptionGolds = consumptionGolds;

            _baseSelectCharacter = new BehaviorSubject<Character>(null);
            BaseSortFileter = new BehaviorSubject<CharacterSortFilter.CharacterSortFilter>(CharacterSortFilter.CharacterSortFilter.Default(CharacterSortEnums.PageType.BreakLimitBaseSelect));
            ReturnToSelectPage = new Subject<Unit>();

            // SelectMany starts a fetch for each non-null selection. Publish().RefCount() shares
            // one upstream subscription among all current subscribers, so one selection is not
            // fetched once per subscriber.
            SelectCharaEvolutionInformation = _baseSelectCharacter
                .Where(x => x != null)
                .SelectMany(x => GetEvolutionResultInfomation(x))
                .Publish()
                .RefCount();
        }


        public List<Character> HavingCharacterList
        {
            get
            {
                // Runs on every get and mutates the characters. Each character gets the equipment
                // whose EquippedCharacterID equals its UniqueID.
                _havingCharacterList.ForEach(x =>
                {
                    IEnumerable<Program.Scripts.Domains.Equipment.Equipment> equipments = _havingHavingEquipmentList.Where(y => y.EquippedCharacterID == x.UniqueID);
                    x.Strength.SetEquipmentInfo(equipments);
                });
                return _havingCharacterList;
            }
        }

        public List<Party.Party> HavingParties { get; private set; }


        public CharacterEvolutionInfomation CurrentSelectInfomation { get; private set; }

        public IObservable<CharacterEvolutionInfomation> SelectCharaEvolutionInformation { get; private set; }

        public IObserver<Character> CharacterSelectObserver => _baseSelectCharacter;

        public IObservable<IEnumerable<Character>> BaseSelectCharacterList
        {
            // Each filter emission re-reads HavingCharacterList, so the list reflects refreshed
            // characters. Only characters with IsCanEvolve reach the filter.
            get { return BaseSortFileter.Select(condition =>
                                                {
                                                    IEnumerable<Character> evolutionTargetCharacter = HavingCharacterList
                                                        .Where(x => x.IsCanEvolve);

                                                    return condition.Apply(evolutionTargetCharacter);
                                                });
            }
        }

        public readonly BehaviorSubject<CharacterSortFilter.CharacterSortFilter> BaseSortFileter;

        private IObservable<CharacterEvolutionInfomation> GetEvolutionResultInfomation(Character character)
        {
            // The loading indicator stays up until the zipped result arrives; the Do below ends
            // it.
            LoadingShortTransition.StartLoading(true);

            var characterUniqueId = character.UniqueID;
            var baseGrate = character.Spec.Grade;

            IObservable<CharacterDetail> beforeDetailObservable = GetCharacterDetailComponent.Instance.GetCharacterDetailNoCache(characterUniqueId);
            IObservable<CharacterDetail> afterDetailObservable = CharacterEvolutionComponent.Instance.GetEvolutionPredictionCharacter(characterUniqueId);
            // First limits the table to one emission, so Zip gets one value to pair with the
            // details.
            IObservable<CharacterExperienceTable> experienceTableObservable = GetExperienceTableComponent.Instance.GetExperienceTable(baseGrate).First();
            // The gold table must contain an entry for the character's grade. Enumerable.First
            // throws otherwise, and it does so synchronously, after loading has started.
            EvolutionConsumptionGold needGold = _consumptionGolds.First(x => x.Grade == baseGrate.Value);

            // Zip waits for one value from each of the three sources, and First then completes
            // after that single result.
            return beforeDetailObservable
                .Zip(afterDetailObservable,
                        experienceTableObservable,
                        (before, after, expTable) => new CharacterEvolutionInfomation(before, after, expTable, needGold, _havingMaterials))
                .Do(result =>
                {
                    CurrentSelectInfomation = result;
                    LoadingShortTransition.EndLoading(null);
                })
                .First();
        }

        public void DoEvolution()
        {
            LoadingShortTransition.StartLoading(true);

            // Evolves the character most recently pushed into CharacterSelectObserver, so a
            // selection must exist before this call.
            UniqueID uniqueId = _baseSelectCharacter.Value.UniqueID;

            CharacterEvolutionComponent.Instance.Evolution(uniqueId)
                   .Do(result => { LoadingShortTransition.EndLoading(null);
                                   CharacterEvolutionResultTransition transition = PopupController.Instance.GetTransition<CharacterEvolutionResultTransition>();
                                   transition.Bind(this);
                                   TransitionController.Instance.Transition(transition);
                               })
                   .SelectMany(result =>
                    {
                        // Zip holds the evolution result until both the refresh has completed and
                        // _endEvolutionResult has fired. Because Zip buffers, either can come
                        // first.
                        return RefleshAfterEvolution()
                              .Zip(_endEvolutionResult, (u1, u2) => result);
                    })
                    .First()
                    .Do(_ => ReturnToSelectPage.OnNext(Unit.Default))
                    .SelectMany(result => Observable.FromCoroutine(() => PopupController.Instance.CloseAll(), false)
                                                    .Select(_ => result))
                    .Subscribe(result =>
                    {
                        // Re-emits the same filter, so BaseSelectCharacterList subscribers
                        // recompute from the refreshed characters.
                        BaseSortFileter.OnNext(BaseSortFileter.Value);
                        // Ends the loading started by EndEvolutionResult.
                        LoadingShortTransition.EndLoading(null);
                        // NewEpisode is null when the evolution opened no episode, and then no
                        // popup is shown.
                        if (result.NewEpisode != null)
                        {
                            ShowNewEpisodePopup(result.NewEpisode.Character.Group.GroupID);
                        }
                    });
        }

        void ShowNewEpisodePopup(Domains.Character.Master.GroupID groupId)
        {
            CommonPopupTransition popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_RELEASE_CHARECTER_EPISODE);
            // Clears button 2's sound, because the handler below plays its own sounds for that
            // button.
            var buttonController = popupTransition.Config.Button2.ButtonPrefab.GetComponent<ButtonController>();
            buttonController.ClearSound();

            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_RELEASE_CHARECTER_EPISODE)
                .Subscribe(selectType =>
                {
                    // Button2 opens the episode reader for the group. Every selection, including
                    // Button2, then plays CommonSE1 and closes all popups.
                    if (selectType == SelectType.Button2)
                    {
                        SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
                        var transition = PageRouter.Instance.GetTransition<EpisodeReadingTransition>();
                        transition.Bind(groupId);
                        TransitionController.Instance.Transition(transition);;
                    }

                    SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    PopupController.Instance.CloseAllStartAsCoroutine();
                });
        }

        IObservable<Unit> RefleshAfterEvolution()
        {
            IObservable<Unit> reflashCharacters = GetHavingCharacterComponent.Instance.GetHavingCharacterListNoCache()
                    .Do(characters =>
                    {
                        // The old list is emptied and then replaced by the new server list.
                        _havingCharacterList.Clear();
                        _havingCharacterList = characters.ToList();
                    })
                    .AsUnitObservable();

            IObservable<Unit> reflashMaterials = HavingItemComponent.Instance.GetEvolutionMaterialList()
                    .Do(materials =>
                    {
                        _havingMaterials.Clear();
                        // Replaces the reference, so later CharacterEvolutionInfomation instances
                        // receive the new list.
                        _havingMaterials = materials;
                    })
                    .AsUnitObservable();

            IObservable<Unit> updateGold = ConsumableCurrencyData.Instance.RefleshGold();

            // WhenAll emits once, after characters, materials and gold have all completed.
            return Observable.WhenAll(reflashCharacters, reflashMaterials, updateGold);
        }

        /// <summary>
        /// The result screen fires this through EndEvolutionResult. DoEvolution's Zip waits on it.
        /// </summary>
        private readonly Subject<Unit> _endEvolutionResult = new Subject<Unit>();

        public void EndEvolutionResult()
        {
            // Starts loading only if none is showing, so the indicator is not started twice.
            if (!LoadingShortTransition.IsLoading())
            {
                LoadingShortTransition.StartLoading(true);
            }

            _endEvolutionResult.OnNext(Unit.Default);
        }
    }
}
