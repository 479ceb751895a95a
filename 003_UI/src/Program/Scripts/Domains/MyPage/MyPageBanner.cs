/*
 * Describes one my-page banner: its id, the resource to display and the link chosen from its
 * transition type.
 */
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.MyPage
{
    public class MyPageBanner
    {
        private Link _link;

        public MyPageBanner(int bannerID, string resouceID, TransitionDataType type, int linkID)
        {
            BannerID = bannerID;
            ResourceID = resouceID;
            Link = GetLink(type, linkID);
        }

        public int BannerID { get; }

        public string ResourceID { get; }

        public Link Link { get; }

        private Link GetLink(TransitionDataType type, int id)
        {
            // EventLimitedQuest, Gacha, Notice and Shop each get their own Link subclass.
            // EventTop, EventMission, EventQuest and any unlisted type build nothing, so Link is
            // null for them, and callers must check it before calling GetPageTransition.
            switch (type)
            {
                case TransitionDataType.EventTop:
                    break;
                case TransitionDataType.EventMission:
                    break;
                case TransitionDataType.EventQuest:
                    break;
                case TransitionDataType.EventLimitedQuest:
                    _link = new EventLimitedQuestLink(type, id);
                    break;
                case TransitionDataType.Gacha:
                    _link = new GachaLink(type, id);
                    break;
                case TransitionDataType.Notice:
                    _link = new InformationLink(type, id);
                    break;
                case TransitionDataType.Shop:
                    _link = new ShopLink(type, id);
                    break;
            }

            return _link;
        }
    }
}
