/*
 * Checks whether a battle against an opponent can start and reports the outcome through three
 * event streams. OnClickBattleButton first checks that the player's first arena party has a
 * leader. It then loads the opponent's parties asynchronously, keeps only the PVP ones, and checks
 * that the opponent's first arena party also has a leader. The battle event fires only when both
 * checks pass, and the page reacts by subscribing to the public observables.
 */
using System.Linq;
using UI.Scripts.Interfaces.Character;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.PageViewModels.UnitPage.Party;
using UI.Scripts.Parts;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Character.Party
{
    public class PartySelectBoutViewModel
    {
        /// <summary>
        /// At most one of these three subjects fires per click. None fires if loading the
        /// opponent's parties fails.
        /// </summary>
        readonly Subject<Unit> _onClickBattle = new Subject<Unit>();
        readonly Subject<Unit> _onUnacceptableBout = new Subject<Unit>();
        readonly Subject<Unit> _onStillNotOrganizeLeader = new Subject<Unit>();
        CharacterPartyViewModel _characterPartyViewModel;
        CharacterPartyViewModel _opponentPartyViewModel;

        readonly ID _opponentGameUserID;
        
        public PartySelectBoutViewModel(
            CharacterPartyViewModel characterPartyViewModel,
            CharacterPartyViewModel opponentPartyViewModel,
            ID opponentGameUserID)
        {
            _characterPartyViewModel = characterPartyViewModel;
            _opponentPartyViewModel = opponentPartyViewModel;
            _opponentGameUserID = opponentGameUserID;
        }

        public IObservable<Unit> OnClickBattleButtonAsObservale => _onClickBattle.AsObservable();
        public IObservable<Unit> OnUnacceptableBoutAsObservale => _onUnacceptableBout.AsObservable();
        public IObservable<Unit> OnStillNotOrganizeLeaderAsObservale => _onStillNotOrganizeLeader.AsObservable();

        public void OnClickBattleButton()
        {
            // The leader is the first thumbnail of the first arena party. A null CharacterModel in
            // that slot counts as no leader organized, and the request for opponent parties is
            // never made.
            var myParty = _characterPartyViewModel.ArenaParties.First();
            var leader = myParty.PartyMemberThumbnailViewModels.First();

            if (leader.CharacterModel == null)
            {
                _onStillNotOrganizeLeader.OnNext(Unit.Default);
                return;
            }

            Program.Scripts.Components.Party.PartyComponent
                   .Instance
                   .GetListByGameUserID(_opponentGameUserID)
                   .Subscribe(parties =>
                   {
                       var opponentPartyList = parties.Where(party => party.PartyType == Program.Scripts.Domains.Party.PartyType.PVP).ToList();
                       // This replaces the opponent view model passed to the constructor with one
                       // built from the freshly loaded PVP parties. The checks below therefore use
                       // the loaded list, not the earlier one.
                       _opponentPartyViewModel = new CharacterPartyViewModel(opponentPartyList, PartyInformationPage.ABOUT, _opponentGameUserID,isThumbnailClickable:true);

                       if (_opponentPartyViewModel.ArenaParties.Count == 0)
                       {
                           _onUnacceptableBout.OnNext(Unit.Default);
                           return;
                       }

                       IPartyOrganizationCharacterListViewModel opponentLeaderUnitList = _opponentPartyViewModel.ArenaParties.First();
                       // FirstOrDefault sends a party with no member thumbnails down the same
                       // rejection path as one whose leader slot has no character.
                       IPartyMemberThumbnailViewModel opponentLeader = opponentLeaderUnitList.PartyMemberThumbnailViewModels.FirstOrDefault();

                       if (opponentLeader == null || opponentLeader.CharacterModel == null)
                       {
                           _onUnacceptableBout.OnNext(Unit.Default);
                           return;
                       }

                       _onClickBattle.OnNext(Unit.Default);
                   }, e =>
                   {
                       // On failure only an error is logged and no event fires, so the page gets
                       // no response to the click.
                       Debug.LogError("Failed to get opponent parties:" + e.Message);
                   });
        }
    }
}
