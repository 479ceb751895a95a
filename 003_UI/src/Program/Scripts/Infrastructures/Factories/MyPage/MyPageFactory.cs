/*
 * Assembles the my-page domain model from its protobuf: banners through MyPageBannerFactory, the
 * game user through GameUserFactory, the featured character with its talk lines, the notification
 * summary and two flags. Talk lines are split by timing, "click" into the normal list and anything
 * else into the leave list. A characterGroupID of 0 swaps in a fixed resource ID and a built-in
 * talk table; any other group uses the server's mypageCharacterVoices with their own time windows.
 */
using System.Collections.Generic;
using App.Models;
using BestHTTP.Extensions;
using Program.Scripts.Domains;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.MyPage;
using Program.Scripts.Infrastructures.Factories.GameUser;
using Program.Scripts.Utils;
using UnityEngine;
using MyPageBanner = Program.Scripts.Domains.MyPage.MyPageBanner;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Infrastructures.Factories.MyPage
{
    public class MyPageFactory
    {
        private const string ON_CLICK_CHARACTHER = "click";
        private const string TERA_RESOURCE_ID = "Mob0001";
        private const int TERRA_ID = 0;

        /// <summary>
        /// マイページのファクトリーメソッド
        /// </summary>
        /// <param name="proto">マイページのプロトバフデータ</param>
        /// <returns>マイページのドメインに詰め替えているデータ</returns>
        public static Domains.MyData.MyPage Make(App.Models.Mypage proto)
        {
            // マイページバナーのデータ取得
            var banner=MyPageBannerFactory.Make(proto.mypageBanners);
            
            var gameUser = GameUserFactory.Make(proto.gameUser);
            var character = proto.mypageCharacter;

            var theirNormalTalks = new List<MyPageCharacterTalk>();
            var theirLeaveTalks = new List<MyPageCharacterTalk>();
            // Group 0 uses TERA_RESOURCE_ID; the branch below uses the same test to pick its talk
            // source.
            var theirResourceID = character.characterGroupID==0 ? TERA_RESOURCE_ID : character.resourceID;

            if (character.characterGroupID == 0)
            {
                // Each entry is face, voice number and timing separated by commas: "11,35,click"
                // yields face 11 and voice "0035" in the normal list, and "3,45,abandon" yields
                // face 3 and voice "0045" in the leave list.
                var notOwnCharacterTeraTalkStrings = new List<string>
                {
                    "5,32,click",
                    "5,33,click",
                    "6,34,click",
                    "11,35,click",
                    "15,36,click",
                    "3,45,abandon",
                    "5,46,abandon"
                };

                notOwnCharacterTeraTalkStrings.Foreach(x =>
                    {
                        var splittedData = x.Split(',');
                        // D4 zero-pads to four digits, so "32" becomes "0032"; these built-in
                        // lines all use the voice set "01".
                        var voice = string.Format("{0:D4}", splittedData[1].ToInt32());
                        var characterVoice = new MyPageCharacterVoice(voice, "01");
                        var normalTalk = new MyPageCharacterTalk(
                            splittedData[0].ToInt32(),
                            characterVoice,
                            new PeriodDateTime((System.DateTime)new UnixTime(0), (System.DateTime)new UnixTime(0))
                        );
                        if (splittedData[2] == ON_CLICK_CHARACTHER) theirNormalTalks.Add(normalTalk);
                        else theirLeaveTalks.Add(normalTalk);
                    }
                );
            }
            else
            {
                character.mypageCharacterVoices.Foreach(x =>
                {
                    // Server file names are padded the same way, so "7" becomes "0007".
                    var voice = string.Format("{0:D4}", x.voiceFileName.ToInt32());
                    var normalTalk = new MyPageCharacterTalk(
                        (int) x.faceID,
                        new MyPageCharacterVoice(voice, "01"),
                        new PeriodDateTime(
                            (System.DateTime) new UnixTime(x.startAt),
                            (System.DateTime) new UnixTime(x.endAt),
                            remainingStart: System.TimeSpan.FromSeconds((int) x.remainingStart),
                            remainingEnd: System.TimeSpan.FromSeconds((int) x.remainingEnd))
                    );
                    // Only an exact "click" lands in the normal list; every other timing value,
                    // null or empty included, goes to the leave list.
                    if (x.timing == ON_CLICK_CHARACTHER) theirNormalTalks.Add(normalTalk);
                    else theirLeaveTalks.Add(normalTalk);
                });
            }

            // Both the character ID and the group ID are built from characterGroupID.
            var myPageCharacter = new MyPageCharacter(
                new Domains.Character.ID((int) character.characterGroupID),
                theirResourceID,
                new GroupID((int) character.characterGroupID),
                theirNormalTalks,
                theirLeaveTalks
            );

            var noticeCount = proto.notificationSummary;
            // The ten flags are passed by position, so their order must match
            // NotificationSummary.Make's parameter order.
            var notificationSummary = Domains.NotificationSummary.NotificationSummary.Make(
                noticeCount.receivablePresent,
                noticeCount.unReadChat,
                noticeCount.receivableGuildQuestWeeklyReward,
                noticeCount.achievedButNoRewardReceiveNotBeginner,
                noticeCount.achievedButNoRewardReceiveBeginner,
                noticeCount.friendRequestIsComming,
                noticeCount.receivableCheer,
                noticeCount.receivableActivationSphereReward,
                noticeCount.eventInSession,
                noticeCount.hasNewEpisode
            );

            var showBeginnerMission = proto.isBeginnerMissionOpen;
            var hasNewDistribution = proto.hasNewDistribution;

            return new Domains.MyData.MyPage(
                banner,
                myPageCharacter,
                notificationSummary,
                gameUser,
                showBeginnerMission,
                hasNewDistribution
            );
        }
    }
}
