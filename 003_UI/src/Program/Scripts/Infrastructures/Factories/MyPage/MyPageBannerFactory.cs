/*
 * Converts the my-page banner list into domain MyPageBanner objects in the same order, mapping
 * each banner's linkTarget string to a TransitionDataType. Any unknown link target throws, which
 * aborts the whole list rather than skipping that banner.
 */
using System;
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.MyPage;
using UI.Scripts.UIEnum;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Infrastructures.Factories.MyPage
{
    public class MyPageBannerFactory
    {
        /// <summary>
        /// Holds the last mapped type; it is shared by all calls and only read back right after
        /// being set.
        /// </summary>
        static TransitionDataType _type;

        /// <summary>
        /// バナー情報
        /// </summary>
        /// <param name="proto">マイページバナー</param>
        /// <returns>バナーの内容物</returns>
        public static List<Domains.MyPage.MyPageBanner> Make(List<MypageBanner> proto)
        {
            var bannerData = new List<Domains.MyPage.MyPageBanner>();
            // バナー情報を型変換して格納していく
            proto.Foreach(x =>
            {
                var type = SetTransitionType(x.linkTarget);
                // id and linkID are narrowed to int here.
                bannerData.Add(new Domains.MyPage.MyPageBanner((int)x.id, x.resourceID, type, (int)x.linkID));
            });
            return bannerData;
        }

        private static TransitionDataType SetTransitionType(string linkTarget)
        {
            // Matching is exact and case-sensitive: "gacha" maps to Gacha and "information" to
            // Notice, while "Gacha" or null falls to the default and throws.
            switch (linkTarget)
            {
                case "event_top":
                    _type = TransitionDataType.EventTop;
                    break;
                case "event_mission":
                    _type = TransitionDataType.EventMission;
                    break;
                case "event_limited_quest_top":
                    _type = TransitionDataType.EventLimitedQuest;
                    break;
                case "gacha":
                    _type = TransitionDataType.Gacha;
                    break;
                case "shop":
                    _type = TransitionDataType.Shop;
                    break;
                case "information":
                    _type = TransitionDataType.Notice;
                    break;
                default:
                    throw new System.Exception("LINK TARGET NOT DEFINED: " + linkTarget);
            }
            return _type;
        }
    }
}
