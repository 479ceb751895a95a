/*
 * Base for mission list view models that handles the result of receiving mission rewards. A
 * subclass calls OnReceiveResult with the missions it tried to receive and the result. On success
 * it plays a sound, opens the receipt list popup, refreshes currencies and calls the subclass's
 * Reload. Expiry, full boxes and other failures open matching popups instead. Every popup and
 * refresh subscription goes into one CompositeDisposable, which CleanUp disposes.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Unit;
using UI.Scripts.Popup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;
using Program.Scripts.Exceptions;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Missions;
using Program.Scripts.Domains.Reward;
using Program.Scripts.Domains.Present;
using UI.Scripts.Interfaces.Mission;
using UniRx;

namespace UI.Scripts.PageViewModels
{
	public abstract class MissionListViewModelAbstract
	{
		/// <summary>
		/// Once CleanUp has disposed it, CompositeDisposable disposes anything added later at once,
		/// so late popup callbacks stay inert.
		/// </summary>
		protected readonly CompositeDisposable _subscriptions = new CompositeDisposable();

		public IMissionNaviCharaViewModel NaviCharaViewModel { get; protected set; }

		public void CleanUp()
		{
			_subscriptions.Dispose();
		}

		public abstract IObservable<Unit> OnSuccessReceiveAsObservable();

		protected abstract void Reload();

		/// <summary>
		/// Not-yet-received missions come first, cleared-but-unreceived ones lead, nonzero IDs
		/// precede ID 0, and IDs ascend last. E.g. A cleared unreceived ID 5, B uncleared ID 3, C
		/// uncleared ID 0, D cleared received ID 1 sort as A, B, C, D. The query is deferred until
		/// enumerated.
		/// </summary>
		protected IEnumerable<Program.Scripts.Domains.Missions.Mission> SortMissions(IEnumerable<Program.Scripts.Domains.Missions.Mission> list)
		{
			return list.OrderBy((Program.Scripts.Domains.Missions.Mission mission) => mission.MissionDetail.IsCleared() && mission.MissionDetail.IsRecieved())
				   .ThenByDescending((Program.Scripts.Domains.Missions.Mission mission) => mission.MissionDetail.IsCleared() && !mission.MissionDetail.IsRecieved())
				   .ThenByDescending((Program.Scripts.Domains.Missions.Mission mission) => mission.ID.Value != 0)
				   .ThenBy((Program.Scripts.Domains.Missions.Mission mission) => mission.ID.Value);
		}

		protected void OnReceiveResult(Program.Scripts.Domains.Missions.Mission[] receiveMissions, ReceivePresentResult result)
		{
			switch (result.Type)
			{
				case ReceivePresentResultType.Success:
					SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
					OnSuccessReceive(result);
					break;
				case ReceivePresentResultType.ExpiredDate:
					OpenExpiredPopup();
					break;
				// The three over-limit types share one handler, which picks the popup from the
				// missions' reward types, not from which limit was hit.
				case ReceivePresentResultType.ItemOverLimitCount:
				case ReceivePresentResultType.CharacterOverLimitCount:
				case ReceivePresentResultType.EquipmentOverLimitCount:
					ShowOverLimitCountPopup(receiveMissions, result);
					break;
				// Any other result type shows a generic error popup carrying the code of the first
				// error in the result.
				default:
					ErrorPopupController.ShowErrorPopup(new ExtendedException("ミッションクリアの報酬受け取りが失敗しました"), (int)result.Errors.First().Code);
					break;
			}
		}

		/// <summary>
		/// IDs of common popups opened through PopupController, one per box kind.
		/// </summary>
		private const int OVERFLOWED_CHARACTER_BOX_POPUP_ID = 91;
		private const int OVERFLOWED_EQUIPMENT_BOX_POPUP_ID = 92;
		private const int OVERFLOWED_ITEM_BOX_POPUP_ID = 93;

		private void ShowOverLimitCountPopup(Program.Scripts.Domains.Missions.Mission[] receiveMissions, ReceivePresentResult result)
		{
			// Popups appear only when nothing was received; if any ID was received, this does
			// nothing. If no reward is a character, equipment or item, only the sound plays.
			if (result.ReceivedIDs.Count <= 0)
			{
				SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
				var isContainsCharacter = receiveMissions.Any(x => x.MissionDetail.GetRewardType() == RewardType.Character);
				var isContainsEquipment = receiveMissions.Any(x => x.MissionDetail.GetRewardType() == RewardType.Equipment);
				var isContainsItem = receiveMissions.Any(x => x.MissionDetail.GetRewardType() == RewardType.Item);
				// Character outranks equipment, and equipment outranks item; lower kinds go to the
				// formatter as flags. E.g. missions with equipment and item rewards open the
				// equipment popup with isContainsItem true.
				if (isContainsCharacter)
				{
					OpenOverflowCharacterBoxErrorPopup(isContainsEquipment, isContainsItem);
				}
				else if (isContainsEquipment)
				{
					OpenOverflowEquipmentBoxErrorPopup(isContainsItem);
				}
				else if (isContainsItem)
				{
					OpenOverflowItemBoxErrorPopup();
				}
			}
		}

		/// <summary>
		/// The result is set on the transition before it is opened. Reload runs at once, without
		/// waiting for the popup to close.
		/// </summary>
		protected virtual void OnSuccessReceive(ReceivePresentResult result)
		{
			var popup = PopupController.Instance.GetTransition<SubReceiptListTransition>();
			popup.SetResult(result);
			PopupController.Instance.OpenPopup<SubReceiptListTransition>().ToObservable().Subscribe().AddTo(_subscriptions);
			ConsumableCurrencyData.Instance.RefleshCurrencies().Subscribe().AddTo(_subscriptions);
			Reload();
		}

		private const int EXPIRED_POPUP_ID = 151;

		private void OpenExpiredPopup()
		{
			SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
			// OpenCommonPopup is a coroutine yielding a stream of button choices;
			// FromCoroutineValue and SelectMany flatten it, so any choice closes the popup and
			// reloads the list.
			Observable.FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(EXPIRED_POPUP_ID))
					.SelectMany(x => x)
					.Subscribe(onNext: type => {
						PopupController.Instance.Close().ToObservable().Subscribe().AddTo(_subscriptions);
						Reload();
					})
					.AddTo(_subscriptions);
		}

		private void OpenOverflowCharacterBoxErrorPopup(bool isContainsEquipment, bool isContainsItem)
		{
			var commonPopup = PopupController.Instance.GetCommonPopupTransition(OVERFLOWED_CHARACTER_BOX_POPUP_ID);
			commonPopup.Formatter = new OverflowCharacterBoxPopupFormatter(isContainsEquipment, isContainsItem);
			// Button1 leads to unit sale, Button2 to character enhancement, and any other choice
			// closes only this popup.
			Observable.FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(OVERFLOWED_CHARACTER_BOX_POPUP_ID))
					.SelectMany(x => x)
					.Subscribe(onNext: type =>
					{
						if (type == SelectType.Button1)
						{
							// All popups close before the page changes; isStack false means the
							// new page is not stacked on this one.
							PopupController.Instance.CloseAllStartAsCoroutine();
							PageRouter.Instance.DoTransition<UnitSaleTransition>(isStack: false);
						}
						else if (type == SelectType.Button2)
						{
							PopupController.Instance.CloseAllStartAsCoroutine();
							PageRouter.Instance.DoTransition<CharacterEnhanceTransition>(isStack: false);
						}
						else
						{
							PopupController.Instance.CloseStartAsCoroutine();
						}
						;
					})
					.AddTo(_subscriptions);
		}
		private void OpenOverflowEquipmentBoxErrorPopup(bool isContainsItem)
		{
			var commonPopup = PopupController.Instance.GetCommonPopupTransition(OVERFLOWED_EQUIPMENT_BOX_POPUP_ID);
			commonPopup.Formatter = new OverflowEquipmentBoxPopupFormatter(isContainsItem);
			// Same flow as the character popup, leading to equipment sale or equipment
			// enhancement.
			Observable.FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(OVERFLOWED_EQUIPMENT_BOX_POPUP_ID))
					.SelectMany(x => x)
					.Subscribe(onNext: type =>
					{
						if (type == SelectType.Button1)
						{
							PopupController.Instance.CloseAllStartAsCoroutine();
							PageRouter.Instance.DoTransition<EquipSaleTransition>(isStack: false);
						}
						else if (type == SelectType.Button2)
						{
							PopupController.Instance.CloseAllStartAsCoroutine();
							PageRouter.Instance.DoTransition<EquipmentEnhanceTransition>(isStack: false);
						}
						else
						{
							PopupController.Instance.CloseStartAsCoroutine();
						}
						;
					})
					.AddTo(_subscriptions);
		}

		private void OpenOverflowItemBoxErrorPopup()
		{
			var commonPopup = PopupController.Instance.GetCommonPopupTransition(OVERFLOWED_ITEM_BOX_POPUP_ID);
			// The item popup gets no formatter, and every choice just closes it without a reload.
			Observable.FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(OVERFLOWED_ITEM_BOX_POPUP_ID))
					.SelectMany(x => x)
					.Subscribe(onNext: type =>
					{
						PopupController.Instance.Close().ToObservable().Subscribe().AddTo(_subscriptions);
					})
					.AddTo(_subscriptions);
		}
	}
}
