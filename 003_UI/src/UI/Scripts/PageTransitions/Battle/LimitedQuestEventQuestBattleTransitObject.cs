/*
 * PvE transit data for event quests, whose return path goes to the limited-quest page of the
 * stored event. Both BackToBattleEntryPage overloads end in the same router transition bound to
 * EventID, so the destination depends only on EventID.
 */
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Quest;
using UI.Scripts.PageTransitions.LimitedQuest;
using UI.Scripts.Route;

namespace UI.Scripts.PageTransitions.Battle
{
    public class LimitedQuestEventQuestBattleTransitObject : PveBattleTransitObject, IPveBattleTransitObject
    {
        public Program.Scripts.Domains.Event.ID EventID;

        public override void BackToBattleEntryPage(Program.Scripts.Domains.Quest.ID nextStoryID = null)
        {
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<QuestLimitedQuestTransition>();
            transition.Bind(EventID);
            SingletonMonoBehaviour<Parts.TransitionController>.Instance.Transition(transition);
        }

        public override void BackToBattleEntryPage(System.Collections.Generic.IEnumerable<NoticeType> notices, Program.Scripts.Domains.Quest.ID nextStoryID = null)
        {
            BackToBattleEntryPage(nextStoryID);
        }
    }
}
