/*
 * Opens the friend index sub-page with a view model supplied from outside. Bind stores the model,
 * LoadAsync only waits one frame, and BindLoadedModels hands the stored model to the IndexFriend
 * component, so Bind must come first.
 */
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.SubPage;
using System.Collections;

namespace UI.Scripts.PageTransitions
{
	public class IndexFriendTransition : CommonSubPageTransition
	{
		private IIndexFriendViewModel _indexFriendViewModel;

		public IndexFriendTransition() { }
		
        public override IEnumerator LoadAsync()
        {
	        yield return null;
        }

        public override void BindLoadedModels()
        {
            var page = PageInstance.GetComponent<IndexFriend>();
            page.Bind(_indexFriendViewModel);
        }

        public void Bind(IIndexFriendViewModel myPageViewModel)
        {
	        _indexFriendViewModel = myPageViewModel;
        }
	}
}
