using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Announce
{
    /// <summary>
    /// Linked to an Announce by AnnounceID; Kind is the image kind its resource ID names.
    /// </summary>
    public class AnnounceBanner
    {
        public AnnounceBanner(int announceID, int bannerID, NoticeImageType kind, string resourceID) {
            AnnounceID = announceID;
            BannerID = bannerID;
            Kind = kind;
            ResourceID = resourceID;
        }

        public int AnnounceID { get; private set; }
        public int BannerID { get; private set; }
        public NoticeImageType Kind { get; private set; }
        public string ResourceID { get; private set; }
    }
}
