/*
 * Holds the party's thumbnail view models and derives summary values from them. One constructor
 * serves quests and takes friend and supporter flags; the other takes a party ID and party type.
 * SubCharacter is read once, from list index 5, when the object is built. The leader is the entry
 * at Position 0, and OracleAssistType falls back to OracleAssist.Default when no leader character
 * is set. SetTheSupporterStatus swaps the last list entry for a new supporter thumbnail and relays
 * that entry's party changes through OnPartyChangedAsObservable.
 */
using UI.Scripts.Interfaces.Character;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Party;
using UniRx;
using PartyType = Program.Scripts.Domains.Party.PartyType;

namespace UI.Scripts.Parts
{
    public class PartyOrganizationCharacterListViewModel : IPartyOrganizationCharacterListViewModel
    {
        public PartyOrganizationCharacterListViewModel(List<IPartyMemberThumbnailViewModel> thumbnailViewModelList, bool isFriend, bool hasSupporter)
        {
            // テスト・クエストのパーティ情報の取得
            PartyMemberThumbnailViewModels = thumbnailViewModelList;
            // The list needs at least six entries or indexing throws; a null entry at index 5
            // gives a null SubCharacter.
            SubCharacter = (thumbnailViewModelList[SUB_CHARACTER_INDEX] == null) ? null : thumbnailViewModelList[SUB_CHARACTER_INDEX].CharacterModel;
            IsFriend = isFriend;
            HasSupporter = hasSupporter;
        }

        /// <summary>
        /// IsFriend and HasSupporter stay false with this constructor.
        /// </summary>
        public PartyOrganizationCharacterListViewModel(List<IPartyMemberThumbnailViewModel> thumbnailViewModelList, int partyID, PartyType type)
        {
            // Initializeでのパーティ情報の取得
            PartyMemberThumbnailViewModels = thumbnailViewModelList;
            SubCharacter = (thumbnailViewModelList[SUB_CHARACTER_INDEX] == null) ? null : thumbnailViewModelList[SUB_CHARACTER_INDEX].CharacterModel;
            PartyID = partyID;
            Type = type;
        }

        /// <summary>
        /// This is an index into the list, not a Position value.
        /// </summary>
        private const int SUB_CHARACTER_INDEX = 5;

        private PartyInformationPage _pageType;

        /// <summary>
        /// Re-emits party changes raised by the supporter thumbnail set in SetTheSupporterStatus.
        /// </summary>
        private readonly Subject<Party> _onPartyChanged = new Subject<Party>();
        
        public PartyType Type { get; }
        
        /// <summary> パーティの現在編成を使用 </summary>
        public int PartyID { get; }

        public List<IPartyMemberThumbnailViewModel> PartyMemberThumbnailViewModels { get; private set; }

        public Program.Scripts.Domains.Character.Character SubCharacter { get; private set; }

        public bool HasSupporter { get; set; }

        /// <summary> 助っ人かどうか（QUESTのみに利用する） </summary>
        public bool IsFriend { get; set; }

        /// <summary>
        /// Uses the leader's assist only when IsSetLeader finds a Position 0 entry that holds a
        /// character.
        /// </summary>
        public OracleAssist OracleAssistType =>
            (IsSetLeader()) ? LeaderUnitVM.OracleAssist : OracleAssist.Default;

        public IObservable<Party> OnPartyChangedAsObservable => _onPartyChanged.AsObservable();

        /// <summary>
        /// パーティメンバーに設定されているかどうか
        /// </summary>
        public bool IsSettedPartyMember =>
            PartyMemberThumbnailViewModels.Any(viewModel => viewModel != null && viewModel.CharacterModel != null);

        public void SetTheSupporterStatus(Program.Scripts.Domains.Character.Character character, bool isFriend, bool hasSupporter, bool isNPC = false)
        {
            // The last entry is treated as the supporter slot, so it must be non-null; its Party
            // and Position carry over to the replacement.
            var lastMember = PartyMemberThumbnailViewModels[PartyMemberThumbnailViewModels.Count - 1];

            // 助っ人はtrue、に固定する
            var partyMemberThumbnailViewModelSupporter = new PartyMemberThumbnailViewModel(lastMember.Party, character, lastMember.Position, PartyInformationPage.QUEST_MAIN, true, isNPC);
            // Forwards each party change from the new supporter entry to this model's subject.
            partyMemberThumbnailViewModelSupporter.OnPartyChangeAsObservable.Subscribe(newParty =>
            {
                _onPartyChanged.OnNext(newParty);
            });

            // Replaces the entry in place in the list given to the constructor, which was stored
            // rather than copied, so anything else holding that list sees the new entry.
            PartyMemberThumbnailViewModels[PartyMemberThumbnailViewModels.Count - 1] = partyMemberThumbnailViewModelSupporter;
            IsFriend = isFriend;
            HasSupporter = hasSupporter;
        }

        public bool IsSetLeader()
        {
            // Null entries and empty slots at Position 0 do not count as a leader.
            return PartyMemberThumbnailViewModels.Any(viewModel => viewModel != null && viewModel.Position == 0 && viewModel.CharacterModel != null);
        }

        /// <summary>
        /// Needs an entry at Position 0; with none, LeaderUnitVM is null.
        /// </summary>
        public string LeaderID => LeaderUnitVM.ResourceID;

        /// <summary>
        /// Unlike IsSetLeader, this returns the Position 0 entry even when it holds no character,
        /// and null when no entry has Position 0.
        /// </summary>
        private IPartyMemberThumbnailViewModel LeaderUnitVM =>
            PartyMemberThumbnailViewModels.FirstOrDefault(viewModel => viewModel.Position == 0);
    }
}
