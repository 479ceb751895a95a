/*
 * A read-only arena ranking card whose values are copied from an ArenaCardModel when it is
 * constructed. Clicking a card that belongs to another player opens that player's information
 * popup, set to return to the arena main page.
 */
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaListCardViewModel : IArenaListCardViewModel
    {
        public ArenaListCardViewModel(ArenaCardModel arenaListCardModel)
        {
            // Each value is copied once here, so later changes to the model are not reflected on
            // this card.
            ID = arenaListCardModel.ID;
            Rank = arenaListCardModel.Rank;
            CharacterIconID = arenaListCardModel.CharacterIconID;
            UserName = arenaListCardModel.UserName;
            GuildName = arenaListCardModel.GuildName;
            ClassName = arenaListCardModel.ClassName;
            ClassID = arenaListCardModel.ClassID;
            RankingPoint = arenaListCardModel.RankingPoint;
            IsSelf = arenaListCardModel.IsSelf;
        }

        public ID ID { get; }
        public int Rank { get; private set; }
        public string CharacterIconID { get; private set; }
        public string UserName { get; private set; }
        public string GuildName { get; private set; }
        public string ClassName { get; private set; }
        public int ClassID { get; private set; }
        public int RankingPoint { get; private set; }
        public bool IsSelf { get; private set; }
        
        public void OnClickCard()
        {
            // Clicking your own card does nothing, so no popup opens for the player themselves.
            if (IsSelf) return;

            var transition = PopupController.Instance.GetTransition<OtherUserInformationTransition>();
            // The card's ID is passed as the other user's ID, and ArenaMain is passed as the type
            // to use after the transition.
            transition.SetOtherGameUserID(ID, BattlePvpAfterTransitionType.ArenaMain);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }
    }
}
