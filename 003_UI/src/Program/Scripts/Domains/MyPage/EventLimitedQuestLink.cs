/*
 * Builds the transition to the limited-quest main page and binds the link id to it as an event ID,
 * even when the id is zero.
 */
using Program.Scripts.Domains.Event;
using UI.Scripts.PageTransitions.LimitedQuest;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.MyPage
{
    public class EventLimitedQuestLink : Link
    {
        public EventLimitedQuestLink(TransitionDataType type, int linkID) : base(type, linkID)
        {
        }

        public override UI.Scripts.PageTransitions.PageTransition GetPageTransition()
        {
            var transisiton = PageRouter.Instance.GetTransition<LimitedQuestMainTransition>();

            var id = new ID(_linkID);
            transisiton.Bind(id);

            return transisiton;
        }
    }
}
