/*
 * Loads the data for the arena party-selection page and then binds it to that page's views.
 * LoadAsync runs its requests one after another, in this order: arena information, held equipment,
 * the party list filtered to PVP parties, arena status, a BP refresh, and the point-currency list.
 * Once both parties and equipment have arrived, it computes each party's comprehensive power from
 * the equipment. BindLoadedModels reads the fields that LoadAsync filled, so it must run
 * afterwards. It builds one party view model and shares it between the page view and the my-data
 * view, and it wires the battle button to start a battle with the first PVP party.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Arena;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Components.Item;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.PageViewModels.Arena;
using UI.Scripts.PageViewModels.Character.Party;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.PageViewModels.UnitPage.Party;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.Party;
using UI.Scripts.Parts;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageTransitions
{
    public class PartySelectArenaTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Result of GetInformation; it stays null if that request fails, because the error handler
        /// only logs.
        /// </summary>
        private Program.Scripts.Domains.Arena.Arena _loadedArena;

        /// <summary>
        /// Point-currency entry ID that LoadAsync matches; the Count of the matching entry becomes
        /// _arenaCoin.
        /// </summary>
        private const int ARENA_POINT_MASTER_ID = 110;

        // Data
        private List<Program.Scripts.Domains.Party.Party> _loadedParties;

        /// <summary>
        /// Result of GetArenaStatus; it stays null on failure and is passed unchanged to
        /// ArenaParsonalDataViewModel.
        /// </summary>
        private ArenaParsonalModel _loadedArenaStatus;

        private BPModel _bp;

        /// <summary>
        /// Stays 0 if no point-currency entry has the matching ID.
        /// </summary>
        private int _arenaCoin;

        private Equipments _equipments;


        public PartySelectArenaTransition()
        {

        }

        public override IEnumerator LoadAsync()
        {
            // The indicator object is kept so it can be ended on the success path and in the
            // currency error handler.
            var loadingGameObject = LoadingShortTransition.StartLoading();
            _loading.Value = true;

            // Each yield waits for its request to finish, so no request starts until the previous
            // one has completed.
            yield return ArenaComponent.Instance.GetInformation()
                .StartAsCoroutine(model => { _loadedArena = model; },
                    ex => Debug.LogError("Failed to get arena information:" + ex));

            yield return HavingEquipmentComponent.Instance.GetEquipmentList()
                .StartAsCoroutine(
                    equipments => { _equipments = equipments; },
                    ex => { Debug.LogError("Failed to get equipments:" + ex.Message); }
                );




            // Only PVP parties are kept, so the battle button later picks from this filtered list.
            yield return PartyComponent.Instance.GetList()
                .StartAsCoroutine(
                    parties => { _loadedParties = parties.Where(party => party.PartyType == PartyType.PVP).ToList(); },
                    ex => { Debug.LogError("Failed to get parties:" + ex.Message); }
                );

            // If the party or equipment request failed, its error handler only logs, so
            // _loadedParties or _equipments stays null and power calculation is skipped.
            if (_loadedParties != null && _equipments != null)
            {
                _loadedParties.ForEach(party =>
                {
                    // Every party gets the same equipment enumeration, built with the
                    // EquipmentList page filter.
                    party.CalculateComprehensivePower(_equipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList));
                });
            }

            yield return ArenaComponent.Instance.GetArenaStatus()
                .StartAsCoroutine(arenaStatus => { _loadedArenaStatus = arenaStatus; },
                    ex => Debug.LogError("Failed to get arena information:" + ex));

            // Only awaited; its result is not stored in this class.
            yield return ConsumablePointData.Instance.RefleshBPModel()
                .StartAsCoroutine();

            // First() takes only the first list emitted, so the coroutine completes after one
            // value.
            yield return HavingItemComponent.Instance.GetPointCurrencyList()
                .First()
                .StartAsCoroutine(
                    itemDataList => itemDataList
                        .Where(itemData => itemData.ID == ARENA_POINT_MASTER_ID)
                        .Foreach(arenaData => { _arenaCoin = (int)arenaData.Count; }),
                    ex =>
                    {
                        Debug.LogError("Failed to Get:" + ex.Message);
                        // Unlike the other steps, this failure is rethrown, so loading stops here
                        // after the loading indicator is ended.
                        LoadingShortTransition.EndLoading(loadingGameObject);
                        _loading.Value = false;
                        throw ex;
                    }

                );

            // Success path; the currency error handler ends the indicator on its own before it
            // rethrows.
            LoadingShortTransition.EndLoading(loadingGameObject);
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var partySelectArenaView = _pageInstance.GetComponent<PartySelectArenaView>();

            // Built for the ARENA_MAIN page with the player's own game user ID; the same instance
            // also goes to the my-data view model below.
            var CharacterPartyViewModel =
                new CharacterPartyViewModel(_loadedParties,
                    PartyInformationPage.ARENA_MAIN,
                    MyData.GameUser.ID,
                    true,
                    false);


            // ページ部分のビジューを設定
            partySelectArenaView.Bind(CharacterPartyViewModel);

            var partySelectArenaMyDataView = _pageInstance.GetComponent<PartySelectArenaMyDataView>();
            var arenaParsonalDataViewModel = new ArenaParsonalDataViewModel(_loadedArenaStatus);
            // Combines arena status, arena information, the shared party view model, the coin
            // count and the my-data view's GameObject.
            var viewModel = new PartySelectArenaMyDataViewModel(
                arenaParsonalDataViewModel,
                _loadedArena,
                CharacterPartyViewModel,
                _arenaCoin,
                partySelectArenaMyDataView.gameObject
            );


            // "戦闘を開始する" ボタンが押された
            viewModel.OnClickBattleButtonAsObservale
                .Subscribe(_ =>
                {
                    SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
                    // _loadedParties holds only PVP parties, so this returns its first entry, or
                    // null when the list is empty.
                    var battleParty = _loadedParties
                        .FirstOrDefault(party => party.PartyType == PartyType.PVP);
                    // With no PVP party the button plays the sound but starts no battle.
                    if (battleParty != null) partySelectArenaView.GoToBattle(false, battleParty.PartySlot);
                })
                .AddTo(partySelectArenaMyDataView);

            partySelectArenaMyDataView.Bind(viewModel);
        }
    }
}
