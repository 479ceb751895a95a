/*
 * Builds the transition to the gacha main page; a non-zero link id selects that gacha category,
 * while zero opens the page with no category chosen.
 */
using Program.Scripts.Domains.GachaCategory;
using UI.Scripts.PageTransitions.Gacha;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.MyPage
{
    public class GachaLink : Link
    {
        public GachaLink(TransitionDataType type, int linkID) : base(type, linkID)
        {
        }

        public override UI.Scripts.PageTransitions.PageTransition GetPageTransition()
        {
            var transisiton = PageRouter.Instance.GetTransition<GachaMainTransition>();

            // Zero, the int default, means the banner names no specific gacha.
            if (_linkID != default(int))
            {
                transisiton.Initialize(new ID(_linkID));
            }

            return transisiton;
        }
    }
}
