/*
 * Builds the transition to the shop main page; a non-zero link id selects the sub page to open
 * first, and zero keeps the default shop page.
 */
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.MyPage
{
    public class ShopLink : Link
    {
        public ShopLink(TransitionDataType type, int linkID) : base(type, linkID)
        {
        }

        public override UI.Scripts.PageTransitions.PageTransition GetPageTransition()
        {
            var transisiton = PageRouter.Instance.GetTransition<ShopMainTransition>();

            if (_linkID != default(int))
            {
                transisiton.SetSubPageTransition(_linkID);
            }

            return transisiton;
        }
    }
}
