/*
 * A PvE battle transit that adds the quest, its chapter and a caption on completion. It also gives
 * two ways back to the battle entry page, one of which passes notices. Both take an optional next
 * story ID that defaults to null. The aliases pin Quest and ID to the quest domain types.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;

namespace UI.Scripts.PageTransitions.Battle
{
    using Quest = Program.Scripts.Domains.Quest.Quest;
using ID = Program.Scripts.Domains.Quest.ID;
    public interface IPveBattleTransitObject : IBattleTransitObject
    {
        string QuestCaptionOnComplete { get; }
        Quest Quest { get; }
        IChapter Chapter { get; }
        void BackToBattleEntryPage(ID nextStoryID = null);
        void BackToBattleEntryPage(IEnumerable<NoticeType> notices, ID nextStoryID = null);
    }
}
