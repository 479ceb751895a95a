/*
 * Shows the character result of a lottery ticket. BindData stores a result view model from the
 * caller, and BindLoadedModels binds it to the character result view. Nothing is loaded.
 */
using System.Collections;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.SubPage.LotteryTicket;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SubPageLotteryTicketGetCharacterTransition : CommonSubPageTransition
    {
        private ISelectedTicketResultViewModel _viewModel;
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<LotteryTicketGetCharacterView>();
            view.Bind(_viewModel);
        }
        
        public void BindData(ISelectedTicketResultViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
