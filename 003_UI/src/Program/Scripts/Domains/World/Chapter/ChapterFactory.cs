/*
 * Turns a protobuf chapter into a Chapter: master data comes from its header fields, then one
 * QuestCollection is made per difficulty list. Easy is built unconditionally. Normal and hard are
 * built only when their protobuf list is present and are otherwise passed on as null.
 */
using System.Linq;
using Program.Scripts.Domains.Present.PresentContent;
using Program.Scripts.Domains.Quest;

namespace Program.Scripts.Domains.World.Chapter
{
    public static class ChapterFactory
    {
        public static Chapter Make(App.Models.Chapter protobuf)
        {
            MasterData master = new MasterData(
            new ID(protobuf.id), protobuf.name, protobuf.number, protobuf.synopsis,protobuf.episodeResourceID);
            
            var easy = MakeQuestCollection(protobuf.easyQuestList, Difficulity.Easy);
            
            QuestCollection? normal = null;
            if(protobuf.normalQuestList is not null)
            {
                normal =  MakeQuestCollection(protobuf.normalQuestList, Difficulity.Normal);
            }

            QuestCollection? hard = null;
            if(protobuf.hardQuestList is not null)
            {
                hard =  MakeQuestCollection(protobuf.hardQuestList, Difficulity.Hard);
            }
            
            return new Chapter(master, protobuf.showMaterialPage, protobuf.questBgResourceID, easy, normal, hard);
        }

        private static QuestCollection MakeQuestCollection(App.Models.Chapter.QuestList questList, Difficulity difficulity)
        {
            // Each quest is made with the collection's difficulty, so all quests in one collection
            // share it.
            var quests = questList.quests.Select(x => QuestFactory.Make(x, difficulity)).ToList();
            // A completion reward is made only when the protobuf has one; otherwise the collection
            // gets null.
            var present = questList.completeReward == null ? null : PresentContentFactory.Make("", questList.completeReward);
            return new QuestCollection( difficulity, quests,  questList.achievementRate, questList.clearedRate, present);
        }
    }
}
