/*
 * Loads nothing and finishes at once; binding creates a new LibraryMainViewModel and hands it to
 * the LibraryMainView on the page's game object.
 */
using System.Collections;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Library;

namespace UI.Scripts.PageTransitions.LibraryMain
{
    public class LibraryMainTransition : PageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var libraryMainView = this._pageInstance.gameObject.GetComponent<LibraryMainView>();
            var libraryMainViewModel = new LibraryMainViewModel();
            libraryMainView.Bind(libraryMainViewModel);
        }
    }
}
