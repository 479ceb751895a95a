/*
 * Takes a guild and another user's game user ID for a guild page transition.
 */
using Program.Scripts.Domains.Guild;

namespace UI.Scripts.Page.Transition
{
    public interface IGuildTransition
    {
        void SetGuild(IGuild guild);
        void SetOtherUserID(Program.Scripts.Domains.GameUser.ID otherGameUserID);
    }
}
