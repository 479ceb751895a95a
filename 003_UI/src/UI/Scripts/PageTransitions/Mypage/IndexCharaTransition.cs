/*
 * Sub-page transition that binds an IndexCharaViewModel to the IndexChara component; Bind supplies
 * a resource ID and sets the My Page flag for the next binding.
 */
using UI.Scripts.PageTransitions.Gacha;
using UI.Scripts.PageViewModels.Gacha;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.SubPage;

namespace UI.Scripts.PageTransitions.Mypage
{
	public class IndexCharaTransition : CommonSubPageTransition
	{
		private IndexCharaViewModel _viewModel;
		private bool _isMyPage;
		private string _resourceID;

		public override void BindLoadedModels()
		{
			var view = _pageInstance.GetComponent<IndexChara>();
			_viewModel = new IndexCharaViewModel(_isMyPage, _resourceID, view.gameObject);
			view.Bind(_viewModel);
 
			// Reset after every bind, so an opening without a new Bind call passes false, while
			// the previous resource ID is kept.
			_isMyPage = false;
		}
 
		public void Bind(string resourceID)
		{
			_isMyPage = true;
			_resourceID = resourceID;
		}
	}
}
