/*
 * Shows another user's arena details and starts a bout against that user. The name, icon, rank
 * point and overall rank are copied once at construction, so later changes to the ArenaInformation
 * are not reflected. The other user's ID and the after-battle transition type are kept only for
 * the bout button.
 */
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Friend
{
    public class OtherUserArenaInformationViewModel : IOtherUserArenaInformationViewModel
    {
        readonly UserBasicInformation _otherUserBasicInformation;
        readonly BattlePvpAfterTransitionType _battlePvpAfterTransitionType;

        public OtherUserArenaInformationViewModel(
            ArenaInformation arenaInformation,
            UserBasicInformation otherUserBasicInformation,
            BattlePvpAfterTransitionType battlePvpAfterTransitionType)
        {
            Name = arenaInformation.ClassName;
            IconID = arenaInformation.IconID;
            RankPoint = arenaInformation.RankPoint;
            TotalRanking = arenaInformation.OverallRank;
            _otherUserBasicInformation = otherUserBasicInformation;
            _battlePvpAfterTransitionType = battlePvpAfterTransitionType;
        }

        public string Name { get; }
        public int IconID { get; }
        public int RankPoint { get; }
        public int TotalRanking { get; }
        /// <summary>
        /// Gets the party-select bout transition from the PopupController, initializes it with a
        /// transit object holding the after-battle type and the other user's ID, and then runs it.
        /// Initialize comes before Transition so the page starts with its target already set.
        /// </summary>
        public void OnClickBoutButton()
        {
            var pvpTransition = PopupController.Instance.GetTransition<PartySelectBoutTransition>();

            var transitObject = new BoutBattleTransitObject(
                _battlePvpAfterTransitionType,_otherUserBasicInformation.UserID);

            pvpTransition.Initialize(transitObject);

            TransitionController.Instance.Transition(pvpTransition);
        }
    }
}
