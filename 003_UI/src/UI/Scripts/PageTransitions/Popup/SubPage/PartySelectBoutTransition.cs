/*
 * Prepares a bout sub-page in which the player's PVP parties face a rival's PVP parties.
 * Initialize must be called before LoadAsync, because the rival's user ID comes from the stored
 * transit object. LoadAsync fetches the player's equipment and parties, computes each own party's
 * power, and then fetches the rival's parties by user ID. BindLoadedModels builds one view model
 * for each side plus a combined bout view model. The battle button then starts a battle between
 * the first arena party on each side.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.Party;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.Character.Party;
using UI.Scripts.PageViewModels.UnitPage.Party;
using UI.Scripts.Parts;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.PageViewModels.Equipment;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class PartySelectBoutTransition : CommonSubPageTransition
    {
        // Data
        private List<Program.Scripts.Domains.Party.Party> _loadedParties;

        private List<Program.Scripts.Domains.Party.Party> _loadedOpponentParties;

        /// <summary>
        /// Set by Initialize; LoadAsync reads the rival ID from it, and GoToBattle receives it.
        /// </summary>
        private BoutBattleTransitObject _boutTransitObject;

        private Equipments _equipments;

        public PartySelectBoutTransition()
        {

        }

        public override IEnumerator LoadAsync()
        {
            var loadingGameObject = LoadingShortTransition.StartLoading();
            _loading.Value = true;

            yield return HavingEquipmentComponent.Instance.GetEquipmentList()
                .StartAsCoroutine(
                    equipments => { _equipments = equipments; },
                    ex => { Debug.LogError("Failed to get equipments:" + ex.Message); }
                    );

            yield return PartyComponent.Instance.GetList()
                .StartAsCoroutine(
                    parties =>
                    {
                        // Non-PVP parties are dropped before power is calculated.
                        _loadedParties = parties.Where(party => party.PartyType == PartyType.PVP).ToList();
                    },
                    ex => { Debug.LogError("Failed to get parties:" + ex.Message); }
                );

            // Runs after the equipment and party requests; a failure in either leaves a null field
            // and the calculation is skipped.
            if (_loadedParties != null && _equipments != null)
            {
                _loadedParties.ForEach(party =>
                {
                    party.CalculateComprehensivePower(_equipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList));
                });
            }

            // The rival's parties are filtered to PVP as well, but no power is calculated for them
            // here.
            yield return PartyComponent.Instance.GetListByGameUserID(_boutTransitObject.RivalGameUserID)
                .StartAsCoroutine(
                    parties => { _loadedOpponentParties = parties.Where(party => party.PartyType == PartyType.PVP).ToList(); },
                    ex => { Debug.LogError("Failed to get opponent parties:" + ex.Message); }
                );

            LoadingShortTransition.EndLoading(loadingGameObject);
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var partySelectBoutView = _pageInstance.GetComponent<PartySelectBoutView>();

            // The player's own party view model is also given the rival's user ID, the same as the
            // opponent view model.
            var characterPartyViewModel =
                new CharacterPartyViewModel(_loadedParties,
                    PartyInformationPage.ABOUT,
                    _boutTransitObject.RivalGameUserID,
                    true,
                    false);
            var opponentPartyViewModel =
                new CharacterPartyViewModel(_loadedOpponentParties,
                    PartyInformationPage.ABOUT,
                    _boutTransitObject.RivalGameUserID,
                    true,
                    false);
            // Holds both side view models and the rival ID; it also exposes the battle button
            // stream subscribed below.
            var partySelectBoutViewModel =
                new PartySelectBoutViewModel(characterPartyViewModel, opponentPartyViewModel, _boutTransitObject.RivalGameUserID);

            // ページ部分のビジューを設定
            partySelectBoutView.Bind(characterPartyViewModel, partySelectBoutViewModel);

            partySelectBoutViewModel.OnClickBattleButtonAsObservale
                .Subscribe(_ =>
                {
                    SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
                    // Each side uses the first entry of its ArenaParties, not a party the player
                    // picks.
                    var characterParty = characterPartyViewModel.ArenaParties.FirstOrDefault();
                    var OpponentParty = opponentPartyViewModel.ArenaParties.FirstOrDefault();
                    // If either side has no arena party, a warning records which side is missing
                    // and no battle starts.
                    if (characterParty == null || OpponentParty == null)
                    {
                        Debug.LogWarningFormat("自分または相手のアリーナパーティーがありません。 自分{0}, 相手{1}", characterParty != null, OpponentParty != null);
                        return;
                    }
                    // Passes both party IDs and the transit object, so the battle receives the
                    // same rival data.
                    partySelectBoutView.GoToBattle(characterParty.PartyID, OpponentParty.PartyID, _boutTransitObject);
                })
                .AddTo(partySelectBoutView);
        }

        /// <summary>
        /// Must run before LoadAsync; otherwise reading RivalGameUserID there fails on a null
        /// field.
        /// </summary>
        public void Initialize(BoutBattleTransitObject transitObject)
        {
            _boutTransitObject = transitObject;
        }
    }
}
