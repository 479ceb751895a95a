/*
 * Pairs the banner list with the announcement list that AnnounceFactory builds from one message;
 * the constructor keeps the given list objects rather than copies.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Announce
{
    public class InformationParameter
    {
        public InformationParameter(List<AnnounceBanner> bannerList, List<Announce> list) {
            AnnounceBannerList = bannerList;
            AnnounceList = list;
        }

        public List<AnnounceBanner> AnnounceBannerList { get; private set; }
        public List<Announce> AnnounceList { get; private set; }
    }
}
