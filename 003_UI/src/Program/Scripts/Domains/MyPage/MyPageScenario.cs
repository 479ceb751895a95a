/*
 * Copies a scenario's resource id and chapter id from the App.Models record into a domain object
 * whose values are set only in the constructor.
 */
using App.Models;

namespace Program.Scripts.Domains.MyPage
{
    public class MyPageScenario
    {
        public MyPageScenario(MypageScenario model)
        {
            ResourceID = model.resourceId;
            ChapterNumber = model.chapterId;
        }

        public string ResourceID { get; private set; }

        public int ChapterNumber { get; private set; }
    }
}
