/*
 * Binds an IndexOtherViewModel to the IndexOther component with the observer given to Bind;
 * nothing is reset after binding, so that observer stays for later openings.
 */
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage;
using UniRx;

namespace UI.Scripts.PageTransitions.Mypage
{
	using Unit = UniRx.Unit;
	public class IndexOtherTransition : CommonSubPageTransition
	{
		private IndexOtherViewModel _viewModel;
		private IObserver<Unit> _partnerCharaChanged;

		public override void BindLoadedModels()
		{
			var view = _pageInstance.GetComponent<IndexOther>();
			_viewModel = new IndexOtherViewModel(_partnerCharaChanged);
			view.Bind(_viewModel);
		}
		
		public void Bind(IObserver<Unit> partnerCharaChanged)
		{
			_partnerCharaChanged = partnerCharaChanged;
		}
	}
}
