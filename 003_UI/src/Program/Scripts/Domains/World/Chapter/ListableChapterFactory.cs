/*
 * Builds a ListableChapter from its protobuf form. It copies header fields into MasterData,
 * converts the chapter statuses through ChapterStatusFactory and reads the three achievement
 * rates.
 */
namespace Program.Scripts.Domains.World.Chapter
{
    public static class ListableChapterFactory
    {
        public static ListableChapter Make(App.Models.ListableChapter protobuf)
        {
            ID id = new ID(protobuf.id);
            string name = protobuf.name;
            int number = protobuf.number;
            string synopsis = protobuf.synopsis;
            string resourceId = protobuf.cardResourceID;
            bool isNew = protobuf.isNew;
            var chapterStatus = Infrastructures.Factories.Word.ChapterStatusFactory.Make(protobuf.ChapterStatus);

            MasterData master = new MasterData(id, name, number, synopsis, resourceId);
            ILocation location;
            // A missing protobuf location becomes a NoLocation, so callers check HasLocation
            // instead of testing for null.
            if(protobuf.location is not null)
            {
                location = new Location(protobuf.location.worldMapResourceID, protobuf.location.vignetteResourceID, protobuf.location.vignetteName);
            }
            else
            {
                location = new NoLocation();
            }
            // The protobuf achievementRate is read without a null check, so it must be present.
            AchievementRate rate = new AchievementRate(protobuf.achievementRate.easy, protobuf.achievementRate.normal, protobuf.achievementRate.hard);
            bool hasQuestOpen = protobuf.hasOpenQuest;
            return new ListableChapter(master, rate, hasQuestOpen, location, isNew, chapterStatus);
        }
    }
}
