/*
 * Turns announcement protobuf messages into domain objects: the full Announce message yields
 * banners and announcements wrapped in InformationParameter, while AnnounceList yields only the
 * announcements. Both keep message order, cast IDs to int and convert startDate through UnixTime
 * to DateTime, and each banner's kind comes from its resource ID through ImageTypeOf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Extensions;
using Program.Scripts.Utils;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Announce
{
    public class AnnounceFactory
    {
        public static InformationParameter Make(App.Models.Announce protobuf) {
            List<AnnounceBanner> bannerList = new List<AnnounceBanner>();
            List<Announce> list = new List<Announce>();
            foreach (AnnounceBannerInfo banner in protobuf.announceBannerInfo) {
                bannerList.Add(new AnnounceBanner((int)banner.announceID, (int)banner.bannerID, ImageTypeOf(banner.resourceID), banner.resourceID));
            }
            foreach (AnnounceInfo announce in protobuf.announceInfo) {
                list.Add(new Announce((int)announce.announceID, announce.announceTitle, announce.isNew, (DateTime)new UnixTime(announce.startDate)));
            }
            return new InformationParameter(bannerList, list);
        }

        public static List<Announce> Make(App.Models.AnnounceList protobuf) {
            List<Announce> list = new List<Announce>();
            foreach(AnnounceInfo announce in protobuf.announceInfo) {
                list.Add(new Announce((int)announce.announceID, announce.announceTitle, announce.isNew, (DateTime)new UnixTime(announce.startDate)));
            }
            return list;
        }

        /// <summary>
        /// A banner's resource ID starts with the display name of its image kind ("Gch0004" is a
        /// gacha image); resourceKind only tells an image from a video. Any other ID is a notice.
        /// </summary>
        private static NoticeImageType ImageTypeOf(string resourceID)
        {
            // Checks every NoticeImageType in Enumurate's order and takes the first whose display
            // name starts the ID; if two names both match, the earlier one wins, and a null ID
            // matches none and gets Info.
            return EnumExtensions.Enumurate<NoticeImageType>()
                .Where(type => resourceID != null && resourceID.StartsWith(type.ToDisplayName()))
                .DefaultIfEmpty(NoticeImageType.Info)
                .First();
        }
    }
}
