/*
 * Builds one party list view model per party, each holding six member thumbnails, and keeps them
 * in a reactive collection. When a thumbnail or list view model reports a changed party, a fresh
 * list view model is built from that party and swapped into the collection at the slot with the
 * same party ID. Selecting an index in the change-over view model writes that slot back and
 * records its party ID on the transit object. The quest and supporters are passed through
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.SupportUser;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Party;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.UnitPage.Party;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    using Quest = Program.Scripts.Domains.Quest.Quest;
    public class SelectPartyViewModel : ISelectPartyViewModel
    {
        private readonly PveBattleTransitObject _transitObject;
        private readonly List<Supporter> _supporters;

        private readonly ReactiveCollection<IPartyOrganizationCharacterListViewModel>
            _partyOrganizationCharacterListViewModels;

        /// <summary>
        /// Each list view model's change event rebuilds a view model from the reported party and
        /// routes it through UpdateParty. That method subscribes to the rebuilt view model as well,
        /// so later edits keep being tracked.
        /// </summary>
        public SelectPartyViewModel(List<Party> listParties, PveBattleTransitObject transitObject,
            List<Supporter> supporters)
        {
            _transitObject = transitObject;
            _supporters = supporters;

            AutoCompositionViewModel = new AutoCompositionViewModel();
            var listPartiesViewModels = new List<IPartyOrganizationCharacterListViewModel>();

            listParties.ForEach(party =>
                {
                    var list = LoadThumbnailViewModel(party);
                    var viewModel =
                        new PartyOrganizationCharacterListViewModel(list, party.ID.Value, party.PartyType);

                    viewModel.OnPartyChangedAsObservable.Subscribe(newParty =>
                    {
                        var created = CreatePartyOrganizationCharacterListViewModelByParty(newParty);
                        UpdateParty(created);
                    });

                    listPartiesViewModels.Add(viewModel);
                }
            );
            _partyOrganizationCharacterListViewModels =
                new ReactiveCollection<IPartyOrganizationCharacterListViewModel>(listPartiesViewModels);

            PartyChangeOverPartsAViewModel = new PartyChangeOverPartsAViewModel(MyData.GameUser.ID);

            // This must come after the collection and PartyChangeOverPartsAViewModel are created,
            // because the subscription reads the collection by the selected index.
            SetUpPartyChange();
        }

        public PveBattleTransitObject BattleTransitObject => _transitObject;
        public Quest Quest => _transitObject.Quest;
        public List<Supporter> Supporters => _supporters;
        public IPartyChangeOverPartsAViewModel PartyChangeOverPartsAViewModel { get; private set; }

        public IReactiveCollection<IPartyOrganizationCharacterListViewModel> PartyOrganizationCharacterListViewModels
            => _partyOrganizationCharacterListViewModels;

        public IAutoCompositionViewModel AutoCompositionViewModel { get; private set; }

        private void SetUpPartyChange()
        {
            // The index goes straight into the collection, so it must stay below the number of
            // parties passed in. For example, index 2 with three parties picks the third entry.
            PartyChangeOverPartsAViewModel.SelectedPartyIndex.Subscribe(x =>
                {
                    UpdateCurrentParty(PartyOrganizationCharacterListViewModels[x]);
                }
            );
        }


        private PartyOrganizationCharacterListViewModel CreatePartyOrganizationCharacterListViewModelByParty(
            Party party)
        {
            var memberThumbnailViewModels = LoadThumbnailViewModel(party);
            return new PartyOrganizationCharacterListViewModel(memberThumbnailViewModels, party.ID.Value,
                party.PartyType);
        }

        /// <summary>
        /// Always returns six entries in this fixed order. A position with no member still gets a
        /// thumbnail, whose character is null.
        /// </summary>
        private List<IPartyMemberThumbnailViewModel> LoadThumbnailViewModel(Party party)
        {
            return new List<IPartyMemberThumbnailViewModel>
            {
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.Leader),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.MainMember1),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.MainMember2),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.MainMember3),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.MainMember4),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.SubMember)
            };
        }

        private PartyMemberThumbnailViewModel CreatePartyMemberThumbnailViewModel(
            Party party,
            PartyPosition partyPosition
        )
        {
            // NOTE: partyMapにpartyPositionに対応するキーは存在しないとnullが返ってきます
            var character = party.PartyMap[partyPosition] !=
                            null
                ? party.PartyMap[partyPosition].Character
                : null;
            // The position's enum value is passed as the slot number.
            var member = new PartyMemberThumbnailViewModel(party, character, (int)partyPosition,
                PartyInformationPage.QUEST_MAIN, true);
            // A change from a single thumbnail rebuilds the whole list view model for that party,
            // so all six thumbnails are recreated, not just this one.
            member.OnPartyChangeAsObservable.Subscribe(newParty =>
            {
                var created = CreatePartyOrganizationCharacterListViewModelByParty(newParty);
                UpdateParty(created);
            });
            return member;
        }

        /// <summary>
        /// Builds the list view model from the party, then defers to the overload that swaps it in
        /// by party ID.
        /// </summary>
        public void UpdateParty(Party newParty)
        {
            var viewModel =
                CreatePartyOrganizationCharacterListViewModelByParty(newParty);
            UpdateParty(viewModel);
        }

        /// <summary>
        /// Writes into the slot at the current selected index rather than searching by ID, then
        /// stores the party's ID on the transit object.
        /// </summary>
        private void UpdateCurrentParty(IPartyOrganizationCharacterListViewModel newParty)
        {
            _partyOrganizationCharacterListViewModels[
                    PartyChangeOverPartsAViewModel.SelectedPartyIndex.Value] =
                newParty;
            _transitObject.SetPartyID(newParty.PartyID);
        }

        /// <summary>
        /// Slots are matched by PartyID, and every slot with that ID is replaced. If none matches,
        /// the collection is left unchanged and the new view model is only subscribed.
        /// </summary>
        public void UpdateParty(IPartyOrganizationCharacterListViewModel newParty)
        {
            newParty.OnPartyChangedAsObservable.Subscribe(nParty =>
            {
                var created = CreatePartyOrganizationCharacterListViewModelByParty(nParty);
                UpdateParty(created);
            });
            // The index pairs are copied with ToList first, because assigning an item while
            // enumerating the underlying list would invalidate the enumerator.
            foreach (var tuple in _partyOrganizationCharacterListViewModels.Select((party, index) =>
                new
                {
                    party, index
                }).ToList())
            {
                if (tuple.party.PartyID == newParty.PartyID)
                    _partyOrganizationCharacterListViewModels[tuple.index] = newParty;
            }
        }
    }
}
