/*
 * Shows a guild management popup whose buttons call the bound view model or open the member admin
 * popup on a chosen tab, and whose badges mark new guild icons and pending join requests. Bind
 * only stores the view model in a reactive property. Start subscribes to that property and skips
 * null, so Initialize runs for each distinct non-null model, whether Bind comes before or after
 * Start. Master-only controls are shown and wired only when the bound post is Master. Open and
 * Close play animator states as coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Guild.GuildIcon;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;
namespace UI.Scripts.SubPage.Guild
{
	public class GuildManagementView : Parts.Popup
	{
		private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

		private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

		private const int GUILD_DISOLUTION_CONFIRM_POPUP_ID = 192;

		private const int GUILD_DISOLUTION_SUCCESS_POPUP_ID = 193;

		[SerializeField]
		[Tooltip("ポップアップアニメーション用")]
		private Animator _popupAnimation;

		[SerializeField]
		[Tooltip("閉じるボタン")]
		private Button _closeButton;

		[SerializeField]
		[Tooltip("プロフィール編集ボタン")]
		private Button _profileEditButton;

		[SerializeField]
		[Tooltip("アイコン設定ボタン")]
		private Button _iconSettingButton;

		[SerializeField]
		[Tooltip("注目アイコン:アイコン設定")]
		private Image _iconSettingNoticeImage;

		[SerializeField]
		[Tooltip("ボタン")]
		private Button _memberListButton;

		[SerializeField]
		[Tooltip("ボタン")]
		private Button _subMasterChangeButton;

		[SerializeField]
		[Tooltip("加入申請リストボタン")]
		private Button _joinRequestListButton;

		[SerializeField]
		[Tooltip("注目アイコン:加入申請リスト")]
		private Image _joinRequestListNoticeImage;

		[SerializeField]
		[Tooltip("ボタン")]
		private Button _scoutListButton;

		[SerializeField]
		[Tooltip("マスターグループNode")]
		private GameObject _masterGroupNode;

		[SerializeField]
		[Tooltip("ギルド解散ボタン")]
		private Button _dispersionButton;

		[SerializeField]
		[Tooltip("マスター委譲ボタン")]
		private Button _masterDelegationButton;

		/// <summary>
		/// The transition helper reads Value at click time, so it passes whichever model is bound
		/// when a tab button is pressed.
		/// </summary>
		private readonly ReactiveProperty<IGuildManagementViewModel> _viewModel = new ReactiveProperty<IGuildManagementViewModel>();

		private GuildIconDetailViewModel _guildIconDetailViewModel;

		public void Bind(IGuildManagementViewModel viewModel)
		{
			_viewModel.Value = viewModel;
		}

		private void Initialize(IGuildManagementViewModel viewModel)
		{
			// Re-checks HasNewGuildIcon each time the icon is marked read, so the badge hides once
			// the model stops reporting a new icon.
			viewModel.MarkGuildIconAsReadAsObservable.Subscribe(delegate
			{
				LoadNoticeIconIfNeeded(viewModel.HasNewGuildIcon, _iconSettingNoticeImage);
			});
			_closeButton.OnClickAsObservable().Subscribe(delegate
			{
				viewModel.OnCloseButton();
			}).AddTo(this);
			_profileEditButton.OnClickAsObservable().Subscribe(delegate
			{
				viewModel.OnClickProfileEditButton();
			}).AddTo(this);
			_iconSettingButton.OnClickAsObservable().Subscribe(delegate
			{
				viewModel.OnClickIconSetButton();
			}).AddTo(this);
			// Sets the icon badge's first state, before any mark-as-read event arrives.
			LoadNoticeIconIfNeeded(viewModel.HasNewGuildIcon, _iconSettingNoticeImage);
			_memberListButton.OnClickAsObservable().Subscribe(delegate
			{
				OnClickMemberListButton();
			}).AddTo(this);
			_subMasterChangeButton.OnClickAsObservable().Subscribe(delegate
			{
				viewModel.OnClickSubMasterChangeButton();
			}).AddTo(this);
			_joinRequestListButton.OnClickAsObservable().Subscribe(delegate
			{
				OnClickJoinRequestListButton();
			}).AddTo(this);
			// Sets the badge's first state from whether GuildEntryList has entries; HasJoinRequest
			// then drives later changes.
			LoadNoticeIconIfNeeded(!((IList<EntryInfoOfGameUser>)viewModel.GuildEntryList).IsEmpty(), _joinRequestListNoticeImage);
			viewModel.HasJoinRequest.Subscribe(delegate(bool hasNotice)
			{
				LoadNoticeIconIfNeeded(hasNotice, _joinRequestListNoticeImage);
			}).AddTo(this);
			_scoutListButton.OnClickAsObservable().Subscribe(delegate
			{
				OnClickScoutListButton();
			}).AddTo(this);
			SubscribeMasterAuthorityIfNeeded(viewModel);
		}
		private void OnClickMemberListButton()
		{
			TrantitionToGuildMemberAdminAndActiveTab(GuildAdminTab.Member);
		}

		private void OnClickJoinRequestListButton()
		{
			TrantitionToGuildMemberAdminAndActiveTab(GuildAdminTab.JoinRequest);
		}

		private void OnClickScoutListButton()
		{
			TrantitionToGuildMemberAdminAndActiveTab(GuildAdminTab.Scout);
		}

		/// <summary>
		/// The model and tab are bound before Transition runs, so the admin popup receives both
		/// when it opens.
		/// </summary>
		private void TrantitionToGuildMemberAdminAndActiveTab(GuildAdminTab activeTab)
		{
			GuildMemberAdminTransition transition = PopupController.Instance.GetTransition<GuildMemberAdminTransition>();
			transition.Bind(_viewModel.Value, activeTab);
			TransitionController.Instance.Transition(transition);
		}

		private void SubscribeMasterAuthorityIfNeeded(IGuildManagementViewModel viewModel)
		{
			// For a non-master, the master group is hidden and neither delegation nor disband gets
			// a click handler.
			bool isMaster = viewModel.Post == GuildPost.Master;
			_masterGroupNode.SetActive(isMaster);
			if (isMaster)
			{
				_masterDelegationButton.OnClickAsObservable().Subscribe(delegate
				{
					viewModel.OnClickMasterDelegationButton();
				}).AddTo(this);
				_dispersionButton.OnClickAsObservable().Subscribe(delegate
				{
					SetShowConfirmDisolutionPopupButton(viewModel);
				}).AddTo(this);
				// Each success event adds a new subscription to the selection of popup
				// GUILD_DISOLUTION_SUCCESS_POPUP_ID.
				viewModel.ShowSuccessDisolutedPopup.Subscribe(delegate
				{
					// Any button on the success popup leads to the guild info office.
					PopupController.Instance.ObservableCommonPopupSelectButton(GUILD_DISOLUTION_SUCCESS_POPUP_ID).Subscribe(delegate(SelectType selectType)
					{
						viewModel.OnClickGuildInfoOffice();
					}).AddTo(this);
				}).AddTo(this);
			}
		}

		/// <summary>
		/// false hides the image at once. true loads the notice sprite asynchronously and shows the
		/// image only after the sprite is assigned.
		/// </summary>
		private void LoadNoticeIconIfNeeded(bool load, Image image)
		{
			if (!load)
			{
				image.gameObject.SetActive(value: false);
			}
			else
			{
				CommonIconLoader.LoadNoticeIconImage().Subscribe(delegate(Sprite sprite)
				{
					image.sprite = sprite;
					image.gameObject.SetActive(value: true);
				}).AddTo(this);
			}
		}

		public override IEnumerator Open()
		{
			yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
		}

		public override IEnumerator Close()
		{
			yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
			// Deactivation waits for the close animation to finish, so the animation stays visible
			// while it plays.
			base.gameObject.SetActive(value: false);
		}

		/// <summary>
		/// Shows the disband confirmation popup; only Button2 disbands, and any other choice
		/// closes the popup.
		/// </summary>
		private void SetShowConfirmDisolutionPopupButton(IGuildManagementViewModel viewModel)
		{
			// Each press of the disband button adds its own subscription to this popup's
			// selection.
			PopupController.Instance.ObservableCommonPopupSelectButton(GUILD_DISOLUTION_CONFIRM_POPUP_ID).Subscribe(delegate(SelectType selectType)
			{
				if (selectType == SelectType.Button2)
				{
					viewModel.OnClickDisolutedButton();
				}
				else
				{
					StartCoroutine(PopupController.Instance.Close());
				}
			}).AddTo(this);
		}

		private void Start()
		{
			// UniRx's ReactiveProperty sends its current value when subscribed, so a model bound
			// before Start still reaches Initialize.
			_viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
		}
	}
}
