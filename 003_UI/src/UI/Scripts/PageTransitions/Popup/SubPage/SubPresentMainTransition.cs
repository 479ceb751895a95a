/*
 * Prepares the present box popup. LoadAsync shows a short loading indicator and fetches three
 * lists in turn: current presents, summon tickets and received history. It then collects the
 * thumbnail resource IDs those lists need and waits for every icon and thumbnail loader to finish.
 * BindLoadedModels passes the three arrays to PresentMainViewModel, so it depends on LoadAsync
 * having finished first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Present;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.PresentContent;
using Program.Scripts.Domains.Present.ReceivedHistory;
using Program.Scripts.Domains.SummonTicket;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageViewModels.Present;
using UI.Scripts.SubPage.Present;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
	public class SubPresentMainTransition : CommonSubPageTransition
	{
		private Program.Scripts.Domains.Present.Present[] _presentList;
		private SummonTicket[]           _summonTicketList;
		private ReceivedHistory[]        _receivedHistoryList;

		public SubPresentMainTransition()
		{}

		public override IEnumerator LoadAsync()
		{
			// The indicator object is kept so that the finally block can end the same instance.
			GameObject loadingGameObject = LoadingShortTransition.StartLoading(true);
			_loading.Value = true;

			try
			{
			PresentComponent component = PresentComponent.Instance;
			
			// Each request yields before the next starts, so the three lists load one after
			// another, not in parallel.
			var loadPresentListOpeartion = component.GetPresentListNoCache().ToYieldInstruction();
			yield return loadPresentListOpeartion;
			// The result is copied to an array so that later queries and the view model work from
			// a fixed snapshot.
			_presentList = loadPresentListOpeartion.Result.ToArray();
			
			var loadSummonTicketListOpeartion = component.GetSummonTicketList().ToYieldInstruction();
			yield return loadSummonTicketListOpeartion;
			_summonTicketList = loadSummonTicketListOpeartion.Result.ToArray();
			
			var loadReceivedHistoryListOperation = component.GetReceivedHistoryList().ToYieldInstruction();
			yield return loadReceivedHistoryListOperation;
			_receivedHistoryList = loadReceivedHistoryListOperation.Result.ToArray();

			// Pending presents and already received ones are merged, so thumbnails exist for both
			// tabs. This query is lazy and is re-run by each of the three filters below.
			IEnumerable<PresentContent> allPresentsExceptForTickets = _presentList
			                                                          .Select(present => present.PresentContent)
			                                                          .Concat(_receivedHistoryList
			                                                                  .Select(history => history.ReceivedPresent));

			// Item thumbnails also cover summon tickets. Distinct removes repeated IDs, so if two
			// presents and one ticket share an ID, it is loaded only once.
			IEnumerable<string> itemThumbnailResourceIDs = allPresentsExceptForTickets
			                                               .Where(present => present.Type == PresentType.Item)
			                                               .Select(itemPresent => itemPresent.ResourceID)
			                                               .Concat(_summonTicketList
			                                                       .Select(ticket => ticket.ResourceID))
			                                               .Distinct();
			
			IEnumerable<string> equipThumbnailResourceIDs = allPresentsExceptForTickets
			                                                .Where(present => present.Type == PresentType.Equipment)
			                                                .Select(equipPresent => equipPresent.ResourceID)
			                                                .Distinct();
			
			IEnumerable<string> charaThumbnailResourceIDs = allPresentsExceptForTickets
			                                                .Where(present => present.Type == PresentType.Character)
			                                                .Select(charaPresent => charaPresent.ResourceID)
			                                                .Distinct();

			// WhenAll runs every loader together and completes only when all of them have
			// finished, so no thumbnail is missing when the view binds.
			yield return AsyncWork.WaitingWorksWithLoadingLayer
				(
				 Observable.WhenAll
					 (
					  CommonIconLoader.LoadReceivedconImage().AsUnitObservable(),
					  CommonGradeImageLoader.LoadGradeIconsWithBG(),
					  CommonCharacterThumbnailLoader.Load(charaThumbnailResourceIDs),
					  CommonIconLoader.LoadUnitTypeIconImages(),
					  CommonEquipmentThumbnailLoader.Load(equipThumbnailResourceIDs),
					  CommonIconLoader.LoadEquipmentTypeIconImages(),
					  CommonItemThumnailLoader.Load(itemThumbnailResourceIDs)
					 ).ToYieldInstruction()
				);

			}
			finally
			{
				// Cleared whether the requests succeed or end with an error.
				_loading.Value = false;
				LoadingShortTransition.EndLoading(loadingGameObject);
			}
		}

		public override void BindLoadedModels()
		{
			// The arrays stay null if loading ended early.
			var view = GetPopupInstance<PresentMainView>();
			var viewModel = new PresentMainViewModel(_presentList, _summonTicketList, _receivedHistoryList, view);
			view.Bind(viewModel);
		}
	}
}
