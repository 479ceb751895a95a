/*
 * Manages a guild admin popup with three tabs: member list, join requests and scouts. Each tab's
 * content is drawn by a sibling component on the same GameObject. Bind hands each component its
 * part of the view model, sets the join-request badge, and records the tab to open. Start applies
 * that tab to the toggles, so the tab must be bound before Start runs to take effect. Later Bind
 * calls do not change the toggles. UpdateListViewWithViewModel refreshes all three lists and the
 * badge, while the member-only update leaves the badge untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Guild
{
	/// <summary>
	/// RequireComponent makes the editor keep all three list components on this GameObject, so each
	/// GetComponent call below finds its component.
	/// </summary>
	[RequireComponent(typeof(ManageMemberListView), typeof(ManageJoinRequestListView), typeof(ManageScoutListView))]
	public class GuildMemberManageView : Parts.Popup
	{
		private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

		private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

		[SerializeField]
		[Header("アニメーション")]
		private Animator _popupAnimation;

		[SerializeField]
		[Header("閉じるボタン")]
		private Button _closeButton;

		[SerializeField]
		[Header("加入申請リスト通知アイコン")]
		private Image _joinRequestNoticeIcon;

		[SerializeField]
		[Header("メンバーリストトグル")]
		private Toggle _meberListToggle;

		[SerializeField]
		[Header("加入申請トグル")]
		private Toggle _joinRequestListToggle;

		[SerializeField]
		[Header("スカウトトグル")]
		private Toggle _scoutListToggle;

		/// <summary>
		/// Holds the enum's default until Bind sets it, and Start reads it once to choose the
		/// starting toggle.
		/// </summary>
		private GuildAdminTab _activeTab;

		public void Bind(IGuildMemberManageViewModel viewModel, GuildAdminTab activeTab)
		{
			UpdateJoinRequestNoticeIconStatus(viewModel);
			GetComponent<ManageMemberListView>().Bind(viewModel.ManageMemberListViewModel);
			GetComponent<ManageJoinRequestListView>().Bind(viewModel.JoinRequestList);
			GetComponent<ManageScoutListView>().Bind(viewModel.ScoutList);
			_activeTab = activeTab;
		}

		public void UpdateListViewWithViewModel(IGuildMemberManageViewModel viewModel)
		{
			UpdateJoinRequestNoticeIconStatus(viewModel);
			GetComponent<ManageMemberListView>().UpdateListViewOverViewModel(viewModel.ManageMemberListViewModel);
			GetComponent<ManageJoinRequestListView>().UpdateListViewOverViewModel(viewModel.JoinRequestList);
			GetComponent<ManageScoutListView>().UpdateListViewOverViewModel(viewModel.ScoutList);
		}

		public void UpdateListViewWithViewModelOnlyGuildMember(IGuildMemberManageViewModel viewModel)
		{
			GetComponent<ManageMemberListView>().UpdateListViewOverViewModel(viewModel.ManageMemberListViewModel);
		}

		private void UpdateJoinRequestNoticeIconStatus(IGuildMemberManageViewModel viewModel)
		{
			// The count comes from the join-request card list currently held by the reactive
			// value. For example, 3 cards show the icon and load the sprite, while 0 hides it and
			// loads nothing.
			int count = viewModel.JoinRequestList.ListData.SlideListGuildAndGuildMemberViewModel.Value.JoinRequestManagementCardList.Count;
			// The icon is activated at once and receives its sprite when the asynchronous load
			// completes.
			this._joinRequestNoticeIcon.gameObject.SetActive(count != 0);
			if (count != 0)
			{
				CommonIconLoader.LoadNoticeIconImage().Subscribe(delegate(Sprite sprite)
				{
					this._joinRequestNoticeIcon.sprite = sprite;
				}).AddTo(this);
			}
		}

		public override IEnumerator Open()
		{
			yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
		}

		public override IEnumerator Close()
		{
			// Hiding waits until the close animation has played.
			yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
			base.gameObject.SetActive(value: false);
		}

		private UniRx.IObservable<Unit> OnClickCloseButton()
		{
			return _closeButton.OnClickAsObservable();
		}

		private void Start()
		{
			OnClickCloseButton().Subscribe(delegate
			{
				// Closing goes through PopupController rather than calling this view's Close
				// directly.
				PopupController.Instance.CloseStartAsCoroutine();
			}).AddTo(this);
			// At most one toggle is turned on, namely the one whose tab equals _activeTab.
			_meberListToggle.isOn = (_activeTab == GuildAdminTab.Member);
			_joinRequestListToggle.isOn = (_activeTab == GuildAdminTab.JoinRequest);
			_scoutListToggle.isOn = (_activeTab == GuildAdminTab.Scout);
		}
	}
}
