/*
 * Keeps the banners for the my-page slider, gives the view their resource IDs in the same order,
 * and on a click moves to the page the banner links to.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.MyPage;
using Program.Scripts.Domains.MyPage;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Mypage
{
	public class BannerSlideMyPageViewModel : IBannerSlideMyPageViewModel
	{
        public BannerSlideMyPageViewModel(List<MyPageBanner> banners)
        {
			var loadList = new List<string>();
			_banners = banners;
			banners.Foreach(x => {
				loadList.Add(x.ResourceID);
			});
            LoadBannerIDList = loadList;
        }
        public List<string> LoadBannerIDList { get; }
		private List<MyPageBanner> _banners { get; }

		/// <summary>
		/// listNumber indexes the banner list in the order of LoadBannerIDList. A link with no
		/// transition is ignored.
		/// </summary>
		public void OnClickBanner(int listNumber, MyPageView view)
		{
			var transition = _banners[listNumber].Link.GetPageTransition();
			if (transition == null) { return; }
			// Sub-page transitions run at once. Other transitions first play the page-out
			// animation under a loading indicator, and loading ends when the animation completes.
			// The subscription is tied to the view.
			if (transition is CommonSubPageTransition)
			{
				TransitionController.Instance.Transition(transition);
			}
			else
			{
				LoadingShortTransition.StartLoading();
				view.PlayPageOutAnimation().ToObservable().Subscribe(_ =>
				{
					TransitionController.Instance.Transition(transition);
				}, () =>
				{
					LoadingShortTransition.EndLoading();
				})
					.AddTo(view);
			}
		}
	}
}
