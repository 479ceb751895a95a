/*
 * Builds the information popup transition from PopupController rather than PageRouter; a non-zero
 * link id selects the entry to show, and zero leaves it unselected.
 */
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.MyPage
{
    public class InformationLink : Link
    {
        public InformationLink(TransitionDataType type, int linkID) : base(type, linkID)
        {
        }

        public override UI.Scripts.PageTransitions.PageTransition GetPageTransition()
        {
            var transisiton = PopupController.Instance.GetTransition<InformationTransition>();

            if (_linkID != default(int))
            {
                transisiton.Initialize(_linkID);
            }

            return transisiton;
        }
    }
}
