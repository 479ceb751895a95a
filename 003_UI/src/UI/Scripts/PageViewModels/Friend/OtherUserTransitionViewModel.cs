/*
 * Opens another player's information page from a game user ID and a battle transition type; a null
 * ID does nothing.
 */
using Program.Scripts.Domains.GameUser;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Friend
{
    public static class OtherUserTransitionViewModel
    {
        public static void ShowOtherUserInfoPage(Program.Scripts.Domains.GameUser.ID otherGameUserID, BattlePvpAfterTransitionType type)
        {
            if (otherGameUserID == null)
            {
                return;
            }

            // The transition is fetched from PopupController, given the ID and type, and then run
            // by TransitionController.
            var transition = PopupController.Instance.GetTransition<OtherUserInformationTransition>();
            transition.SetOtherGameUserID(otherGameUserID, type);
            TransitionController.Instance.Transition(transition);
        }
    }
}
