/*
 * Hands a lottery ticket result to its popup view: BindData stores the view model, and
 * BindLoadedModels later passes it to the LotteryTicketGetItemView on the page instance, so
 * BindData must run first.
 */
using System.Collections;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.SubPage.LotteryTicket;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
	public class SubPageLotteryTicketGetItemTransition : CommonSubPageTransition
	{
		private ISelectedTicketResultViewModel _viewModel;

		public SubPageLotteryTicketGetItemTransition()
		{ }

		/// <summary>
		/// Loads nothing.
		/// </summary>
		public override IEnumerator LoadAsync()
		{
			yield break;
		}

		public override void BindLoadedModels()
		{
			LotteryTicketGetItemView view = _pageInstance.GetComponent<LotteryTicketGetItemView>();
			view.Bind(_viewModel);
		}

		public void BindData(ISelectedTicketResultViewModel viewModel)
		{
			_viewModel = viewModel;
		}
	}
}
