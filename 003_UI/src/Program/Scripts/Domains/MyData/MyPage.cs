/*
 * Carries the data for the main menu screen in one object: banners, the shown character, the
 * notification summary, the player, and flags that are set once and exposed through getters only.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.NotificationSummary;
using Program.Scripts.Domains.MyPage;

namespace Program.Scripts.Domains.MyData
{
    public class MyPage
    {
        /// <summary>
        /// Stores the references exactly as given, with no null checks. The banner list is the
        /// caller's own list object, so later changes to it show through MyPageBanner.
        /// </summary>
        public MyPage(List<MyPageBanner> banner, MyPageCharacter myPageCharacter, NotificationSummary.NotificationSummary notificationSummary, GameUser.GameUser gameUser, bool isBeginnerMissionOpen, bool hasNewDistribution)
        {
            MyPageBanner = banner;
            MyPageCaracter = myPageCharacter;
            NotificationSummary = notificationSummary;
            GameUser = gameUser;
            IsBeginnerMissionOpen = isBeginnerMissionOpen;
            HasNewDistribution = hasNewDistribution;
        }
        public List<MyPageBanner> MyPageBanner { get; }
        public MyPageCharacter MyPageCaracter { get; }
        public NotificationSummary.NotificationSummary NotificationSummary { get; }
        public GameUser.GameUser GameUser { get; }
        public bool BeginnerMissionCanReceiveReward { get; }
        public bool IsBeginnerMissionOpen { get; }
        public bool HasNewDistribution { get; }
    }
}
