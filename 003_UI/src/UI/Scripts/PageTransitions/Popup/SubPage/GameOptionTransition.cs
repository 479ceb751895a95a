/*
 * Opens the game option page with nothing to load. LoadAsync ends at once, and BindLoadedModels
 * gives the GameOptionView a view model built around the view's own GameObject.
 */
using System.Collections;
using UI.Scripts.PageViewModels.GameOption;
using UI.Scripts.SubPage.GameOption;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class GameOptionTransition : CommonSubPageTransition
    {
        public GameOptionTransition()
        {
        }
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var page = PageInstance.gameObject.GetComponent<GameOptionView>();
            var viewModel = new GameOptionViewModel(page.gameObject);
            page.Bind(viewModel);
        }
    }
}
