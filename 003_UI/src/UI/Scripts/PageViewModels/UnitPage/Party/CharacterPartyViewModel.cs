/*
 * Builds the view model for the party organization screen. For each given party it makes one list
 * view model holding six member thumbnails, one per slot from leader through sub member, and keeps
 * them in a reactive collection. Each thumbnail's party-change stream is subscribed, so a changed
 * party is rebuilt into a new list view model and swapped in at the entry with the same party ID;
 * views observing the collection can then refresh. The quest and arena buttons only switch the
 * type on the party-switching child view model, and the object also serves as its own category
 * plate.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using Domains = Program.Scripts.Domains;
using PartyType = UI.Scripts.Interfaces.Character.PartyType;

namespace UI.Scripts.PageViewModels.UnitPage.Party
{
    public class CharacterPartyViewModel : SubTutorialInvokerViewModel, ICharacterPartyViewModel, ICategoryPlateViewModel
    {
        private readonly IPartyChangeOverPartsAViewModel _partyChangeOverPartsAViewModel;
        private readonly IAutoCompositionViewModel _autoCompositionViewModel;
        private readonly ReactiveCollection<IPartyOrganizationCharacterListViewModel> _partyOrganizationCharacterListViewModels;
        /// <summary>
        /// Seeded from the constructor flag and exposed as a reactive property so views can bind to
        /// it.
        /// </summary>
        private readonly BoolReactiveProperty _hasNotice = new BoolReactiveProperty();
        private PartyInformationPage _partyPage;
        
        /// <summary>
        /// isThumbnailClickable only reaches thumbnails built here. Lists rebuilt after a party
        /// change use the default of LoadThumbnailViewModel, so those thumbnails are clickable
        /// whatever was passed.
        /// </summary>
        public CharacterPartyViewModel(List<Domains.Party.Party> parties, PartyInformationPage partyPage, Domains.GameUser.ID gameuserID, bool isThumbnailClickable = true, bool isHasNotice = false)
        {
            SubTutorialPage = SubTutorialPage.CharacterParty;
            _partyPage = partyPage;
            _hasNotice.Value = isHasNotice;
            
            // The lists are collected in the order of parties and wrapped once, so an index in the
            // collection matches a position in the parties argument.
            var listPartiesViewModels = new List<IPartyOrganizationCharacterListViewModel>();
            parties.ForEach(party =>
            {
                var partyMemberThumbnailViewModelList = LoadThumbnailViewModel(party, isThumbnailClickable);
                var partyOrganizationCharacterListViewModel = new PartyOrganizationCharacterListViewModel(partyMemberThumbnailViewModelList, party.ID.Value, party.PartyType);
                listPartiesViewModels.Add(partyOrganizationCharacterListViewModel);
            });

            _partyOrganizationCharacterListViewModels = new ReactiveCollection<IPartyOrganizationCharacterListViewModel>(listPartiesViewModels);
            _partyChangeOverPartsAViewModel = new PartyChangeOverPartsAViewModel(gameuserID);
            _autoCompositionViewModel = new AutoCompositionViewModel();
        }
        
        public ICategoryPlateViewModel CategoryPlateViewModel => this;
        public IPartyChangeOverPartsAViewModel PartyChangeOverPartsAViewModel => _partyChangeOverPartsAViewModel;
        public IAutoCompositionViewModel AutoCompositionViewModel => _autoCompositionViewModel;
        /// <summary>
        /// Re-filters the current collection on every read and returns a new list. For example,
        /// with entries for a PVE party and a PVP party, QuestParties holds only the PVE entry and
        /// ArenaParties only the PVP entry.
        /// </summary>
        public List<IPartyOrganizationCharacterListViewModel> QuestParties => _partyOrganizationCharacterListViewModels.Where(x => x.Type == Domains.Party.PartyType.PVE).ToList();
        public List<IPartyOrganizationCharacterListViewModel> ArenaParties => _partyOrganizationCharacterListViewModels.Where(x => x.Type == Domains.Party.PartyType.PVP).ToList();
        public IReactiveCollection<IPartyOrganizationCharacterListViewModel> PartyOrganizationCharacterListViewModels => _partyOrganizationCharacterListViewModels;
        public BoolReactiveProperty HasNotice => _hasNotice;
        
        //パーティデータからリストのUIViewmodelを作成
        private PartyOrganizationCharacterListViewModel CreatePartyOrganizationCharacterListViewModelByParty(Domains.Party.Party party)
        {
            var partyMemberThumbnailViewModelList = LoadThumbnailViewModel(party);
            return new PartyOrganizationCharacterListViewModel(partyMemberThumbnailViewModelList, party.ID.Value, party.PartyType);
        }
        
        // パーティメンバのViewModelを作る関数たち　開始
        private List<IPartyMemberThumbnailViewModel> LoadThumbnailViewModel(Domains.Party.Party party, bool clickable = true)
        {   
            // Slot order is fixed: leader first, then main members 1 to 4, then the sub member,
            // for six entries.
            return new List<IPartyMemberThumbnailViewModel>()
            {
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.Leader, clickable),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.MainMember1, clickable),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.MainMember2, clickable),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.MainMember3, clickable),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.MainMember4, clickable),
                CreatePartyMemberThumbnailViewModel(party, PartyPosition.SubMember, clickable),
            };
        }
        
        private PartyMemberThumbnailViewModel CreatePartyMemberThumbnailViewModel(Domains.Party.Party party, PartyPosition partyPosition, bool clickable)
        {
            Domains.Character.Character character = null;
            // A slot whose map entry is null gives the thumbnail a null character, so the
            // thumbnail is still created for the empty slot.
            if (party.PartyMap[partyPosition]!=null)
            {
                character = party.PartyMap[partyPosition].Character;
            }
            
            // The slot is passed as its integer enum value.
            var partyMemberThumbnailViewModel = new PartyMemberThumbnailViewModel(party, character, (int)partyPosition, _partyPage, clickable);
            // Each thumbnail reports a changed party here. The whole list for that party is
            // rebuilt rather than patched, so all six thumbnails are recreated with fresh
            // subscriptions.
            partyMemberThumbnailViewModel.OnPartyChangeAsObservable.Subscribe(newParty =>
            {
                var newPartyOrganizationCharacter = CreatePartyOrganizationCharacterListViewModelByParty(newParty);
                UpdateParty(newPartyOrganizationCharacter);
            });
            return partyMemberThumbnailViewModel;
        }
        // パーティメンバのViewModelを作る関数たち　終了
        
        // Ui用ボタンイベント　開始
        public void OnClickQuestPartyButton()
        {
            // The child view model uses the interface PartyType (Quest/Arena), not the domain
            // PVE/PVP values used for filtering above.
            _partyChangeOverPartsAViewModel.UpdateType(PartyType.Quest);
        }

        public void OnClickArenaPartyButton()
        {
            _partyChangeOverPartsAViewModel.UpdateType(PartyType.Arena);
        }
        
        public void OnClickGuildPartyButton()
        {
            
        }

        public void OnClickAutoCompositionButton()
        {

        }
        // Ui用ボタンイベント　終了
        
        public void UpdateParty(Domains.Party.Party newParty)
        {
            var newPartyOrganizationCharacter = CreatePartyOrganizationCharacterListViewModelByParty(newParty);
            UpdateParty(newPartyOrganizationCharacter);
        }
        /// <summary>
        /// A snapshot of (party, index) pairs is taken with ToList, so assigning into the
        /// collection does not change the sequence being iterated. Every entry whose PartyID
        /// matches is replaced, and an unmatched party is not added. Example: entries [ID 1, ID 2]
        /// and a new party with ID 2 replace index 1, and the collection raises a replace
        /// notification.
        /// </summary>
        private void UpdateParty(IPartyOrganizationCharacterListViewModel newParty)
        {
            //UpdatedPartyと同一のパーティの場合は置き換え
            foreach (var x in _partyOrganizationCharacterListViewModels.Select((party, index) => new { party, index }).ToList())
            {
                if (x.party.PartyID == newParty.PartyID)
                {
                    _partyOrganizationCharacterListViewModels[x.index] = newParty;
                }
            }
        }

        public string CategoryName => "パーティ編成";

        public void OnClickMyPageButton()
        {
        }

    }
}
