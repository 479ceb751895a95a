/*
 * Base for banner destinations: it stores a transition type and a numeric link id, and each
 * subclass turns them into a page transition in GetPageTransition.
 */
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.MyPage
{
    public abstract class Link
    {
        protected TransitionDataType _type;
        /// <summary>
        /// GachaLink, InformationLink and ShopLink treat zero as meaning no specific target.
        /// </summary>
        protected int _linkID;

        public abstract UI.Scripts.PageTransitions.PageTransition GetPageTransition();

        public Link(TransitionDataType type, int linkID)
        {
            _type = type;
            _linkID = linkID;
        }
    }
}
