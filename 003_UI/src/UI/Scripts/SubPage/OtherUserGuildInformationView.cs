/*
 * Shows another user's guild (its name, icon and notices) and drives scouting that user into the
 * viewer's guild, or cancelling a sent scout, through shared common popups. Bind stores the view
 * model, fills the display, maps its State to which action button is visible, and subscribes popup
 * methods to the view model's request streams. Button clicks go to the view model, which answers
 * by firing those streams. Popup button choices then call back into the view model or close
 * popups. Every subscription is tied to this component with AddTo.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using CommonPopup = UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.SubPage
{
	public class OtherUserGuildInformationView : MonoBehaviour
	{
	    // エラー関連
	    private const int CONFIRM_GUILD_SCOUT_POPUP_ID = 133;
	    private const string CONFIRM_GUILD_SCOUT_TEXT_FORMAT = "{0}さんを\nギルドへスカウトしますか？";

	    private const int CONFIRM_GUILD_CANCEL_SCOUT_POPUP_ID = 177;
	    private const string CONFIRM_GUILD_CANCEL_SCOUT_TEXT_FORMAT = "{0}さんの\nスカウトを取り消しします。\n本当によろしいでしょうか？";

	    private const int FAIL_GUILD_CANCEL_SCOUT_POPUP_ID = 199;
	    private const string FAIL_GUILD_CANCEL_SCOUT_POPUP_ID_TEXT_FORMAT = "既に存在しないスカウトです";

	    private const int SUCEESS_GUILD_CANCEL_SCOUT_POPUP_ID = 178;
	    private const string SUCEESS_GUILD_CANCEL_SCOUT_TEXT_FORMAT = "{0}さんの\nスカウトを取り消ししました。";

	    private const int SUCEESS_GUILD_SCOUT_POPUP_ID = 107;
	    private const string SUCEESS_GUILD_SCOUT_TEXT_FORMAT = "{0}さんへの\nスカウトが成功しました。";

	    private const int ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUT_COUNT_POPUP_ID = 135;
	    private const string ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUT_COUNT_TEXT_FORMAT =
	        "相手のスカウト数が上限に達しているため\n{0}さんへの\nスカウトを行うことができませんでした。";

	    private const int ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUTING_COUNT_POPUP_ID = 139;
	    private const string ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUTING_COUNT_TEXT_FORMAT =
	        "ギルドのスカウト数が最大のため\nスカウトを行うことができませんでした。";

	    /// <summary>
	    /// Shares id 139 with the scouting-count error above, so both errors use the same popup and
	    /// differ only in the body text written before showing.
	    /// </summary>
	    private const int ERROR_GUILD_SCOUT_ALREADY_MAX_GUILD_MEMBER_POPUP_ID = 139;
	    private const string ERROR_GUILD_SCOUT_ALREADY_MAX_GUILD_MEMBER_TEXT_FORMAT =
	        "ギルドの所属人数が最大のため\nスカウトを行うことができませんでした。";

	    [SerializeField] private Button _cancelScoutButton;

	    [SerializeField] private Button _scoutButton;

	    [SerializeField] private Button _subscriptionRequestGuild; // 加入申請ボタン
	    [SerializeField] private Text _guildName;
	    [SerializeField] private Image _guildIcon;

	    [SerializeField] private Text _sameGuildAttentionText; // 同じギルドに所属している際に表示するテキスト

	    [SerializeField] private Text _notAffiliatedGuildAttentionText; // 未所属の場合に表示するテキスト
	    
	    /// <summary>
	    /// Set only by Bind. Every method that reads it, including the public LoadGuildIconImage,
	    /// expects Bind to have run first.
	    /// </summary>
	    private IOtherUserGuildInformationViewModel _viewModel;

		/// <summary>
		/// Puts the user's name into the body text of popup 135 and subscribes to its buttons. Any
		/// button closes through the scout confirmation popup's transition.
		/// </summary>
		private void ShowGuildAlreadyMaxScoutCountPopup(string gameUserName)
		{
		    var errorPopup = PopupController.Instance.GetCommonPopupTransition(ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUT_COUNT_POPUP_ID);
		    errorPopup.Config.BodyText = string.Format(ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUT_COUNT_TEXT_FORMAT, gameUserName);
		    PopupController.Instance.ObservableCommonPopupSelectButton(
		            ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUT_COUNT_POPUP_ID)
		        .Subscribe(type =>
		        {
		            var transition =
		                PopupController.Instance
		                    .GetCommonPopupTransition(CONFIRM_GUILD_SCOUT_POPUP_ID);
		            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
		        })
		        .AddTo(this);
		}

		/// <summary>
		/// Same pattern as the previous method, but the text has no name placeholder, so it is
		/// assigned without formatting.
		/// </summary>
		private void ShowGuildAlreadyMaxScoutingCountPopup()
		{
		    var errorPopup = PopupController.Instance.GetCommonPopupTransition(ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUTING_COUNT_POPUP_ID);
		    errorPopup.Config.BodyText = ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUTING_COUNT_TEXT_FORMAT;
		    PopupController.Instance.ObservableCommonPopupSelectButton(
		            ERROR_GUILD_SCOUT_ALREADY_MAX_SCOUTING_COUNT_POPUP_ID)
		        .Subscribe(type =>
		        {
		            var transition =
		                PopupController.Instance
		                    .GetCommonPopupTransition(CONFIRM_GUILD_SCOUT_POPUP_ID);
		            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
		        })
		        .AddTo(this);
		}

		/// <summary>
		/// Configures the shared id 139 with the member-limit text. Any button closes through the
		/// scout confirmation popup's transition.
		/// </summary>
		private void ShowGuildAlreadyMaxGuildMemberPopup()
		{
		    var errorPopup = PopupController.Instance.GetCommonPopupTransition(ERROR_GUILD_SCOUT_ALREADY_MAX_GUILD_MEMBER_POPUP_ID);
		    errorPopup.Config.BodyText = ERROR_GUILD_SCOUT_ALREADY_MAX_GUILD_MEMBER_TEXT_FORMAT;
		    PopupController.Instance.ObservableCommonPopupSelectButton(
		            ERROR_GUILD_SCOUT_ALREADY_MAX_GUILD_MEMBER_POPUP_ID)
		        .Subscribe(type =>
		        {
		            var transition =
		                PopupController.Instance
		                    .GetCommonPopupTransition(CONFIRM_GUILD_SCOUT_POPUP_ID);
		            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
		        })
		        .AddTo(this);
		}

		/// <summary>
		/// After a successful scout, any button refreshes the guild name, icon and notice texts
		/// from the view model and then closes through the scout confirmation popup's transition.
		/// </summary>
		private void ShowGuildScountSuccessPopup(string gameUserName)
		{
		    var successPopup = PopupController.Instance.GetCommonPopupTransition(SUCEESS_GUILD_SCOUT_POPUP_ID);
		    successPopup.Config.BodyText = string.Format(SUCEESS_GUILD_SCOUT_TEXT_FORMAT, gameUserName);
		    PopupController.Instance.ObservableCommonPopupSelectButton(SUCEESS_GUILD_SCOUT_POPUP_ID)
                .Subscribe(type =>
		        {
                    // The view model is read again at this point, so the display shows values it
                    // updated after the scout.
                    _guildName.text = _viewModel.GuildName;

                    LoadGuildIconImage();

                    _sameGuildAttentionText.gameObject.SetActive(_viewModel.IsShowAffiliationSameGuild);
                    _notAffiliatedGuildAttentionText.gameObject.SetActive(_viewModel.IsShowNotAffiliatedGuildAttention);
                    _cancelScoutButton.gameObject.SetActive(_viewModel.IsShowNotAffiliatedGuildAttention);
		            var transition =
		                PopupController.Instance
		                    .GetCommonPopupTransition(CONFIRM_GUILD_SCOUT_POPUP_ID);
		            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
		        })
		        .AddTo(this);
		}

		/// <summary>
		/// Unlike the other popups, this one is opened here, and its buttons are looked up on the
		/// popup instance only after the open finishes. Button2 confirms the scout. Button1 and
		/// Close only close the popup.
		/// </summary>
		private void ShowConfirmScoutPopup(string gameUserName)
		{
		    var transition = PopupController.Instance.GetCommonPopupTransition(CONFIRM_GUILD_SCOUT_POPUP_ID);
		    transition.Config.BodyText = string.Format(CONFIRM_GUILD_SCOUT_TEXT_FORMAT, gameUserName);
		    PopupController.Instance.OpenPopup(transition)
		        .ToObservable()
		        .Subscribe(_ =>
		        {
		            // The instance is only available once OpenPopup has completed, which is why
		            // this lookup runs inside the subscription.
		            var component = transition.GetPopupInstance<CommonPopup.CommonPopup>();
		            component.OnSelectButtonObservable(CommonPopup.SelectType.Button1)
		                .Subscribe(x => PopupController.Instance.CloseStartAsCoroutine());
		            component.OnSelectButtonObservable(CommonPopup.SelectType.Button2)
		                .Subscribe(x =>
		                {
		                    // The popup is not closed here. The outcome arrives later as a success
		                    // or error stream from the view model, and those popups close through
		                    // this popup's transition.
		                    _viewModel.OnConfirmButtonForGuildScout();
		                });
		            component.OnSelectButtonObservable(CommonPopup.SelectType.Close)
		                .Subscribe(x => PopupController.Instance.CloseStartAsCoroutine());
		        });
		}

		/// <summary>
		/// Here Button1 is the confirm choice, which is the reverse of the scout confirmation,
		/// where Button2 confirms.
		/// </summary>
		private void ShowConfirmCancelScoutPopup(string gameUserName)
		{
		    var popup = PopupController.Instance.GetCommonPopupTransition(
		        CONFIRM_GUILD_CANCEL_SCOUT_POPUP_ID);
		    popup.Config.BodyText = string.Format(
		        CONFIRM_GUILD_CANCEL_SCOUT_TEXT_FORMAT, gameUserName);

		    PopupController.Instance.ObservableCommonPopupSelectButton(
		            CONFIRM_GUILD_CANCEL_SCOUT_POPUP_ID)
		        .Subscribe(type =>
		        {
		            // Closes for every choice before acting, so the cancel request runs with this
		            // confirmation already closing.
		            PopupController.Instance.CloseStartAsCoroutine();
		            if (type == CommonPopup.SelectType.Button1)
		            {
		                _viewModel.OnConfirmButtonForGuildCancelScout();
		            }
		        })
		        .AddTo(this);
		}

		/// <summary>
		/// Any button closes through the transition of the other-user information screen, not
		/// through the scout confirmation.
		/// </summary>
		private void ShowSuccessCancelScoutPopup(string gameUserName)
		{
		    var successPopup = PopupController.Instance.GetCommonPopupTransition(
		        SUCEESS_GUILD_CANCEL_SCOUT_POPUP_ID);
		    successPopup.Config.BodyText = string.Format(
		        SUCEESS_GUILD_CANCEL_SCOUT_TEXT_FORMAT, gameUserName);
		    PopupController.Instance
		        .ObservableCommonPopupSelectButton(SUCEESS_GUILD_CANCEL_SCOUT_POPUP_ID)
		        .Subscribe(type =>
		        {
		            var transition = PopupController.Instance
		                .GetTransition<OtherUserInformationTransition>();
		            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
		        })
		        .AddTo(this);
		}

		/// <summary>
		/// Shown when the scout to cancel no longer exists. Any button closes through the
		/// other-user information transition, the same as the cancel success popup.
		/// </summary>
		private void ShowFailCancelScoutPopup()
		{
		    var popup =
		        PopupController.Instance
		            .GetCommonPopupTransition(FAIL_GUILD_CANCEL_SCOUT_POPUP_ID);
		    popup.Config.BodyText = FAIL_GUILD_CANCEL_SCOUT_POPUP_ID_TEXT_FORMAT;
		    PopupController.Instance
		        .ObservableCommonPopupSelectButton(FAIL_GUILD_CANCEL_SCOUT_POPUP_ID)
		        .Subscribe(type =>
		        {
		            var transition =
		                PopupController.Instance.GetTransition<OtherUserInformationTransition>();
		            PopupController.Instance.CloseSelectStartAsCoroutine(transition, true);
		        })
		        .AddTo(this);
		}

        /// <summary>
        /// Loads the sprite for the view model's current icon id. On success it assigns the sprite
        /// and shows the icon. On error it hides the icon and logs the message under the
        /// "AssetBundle" tag. Requires Bind to have set _viewModel.
        /// </summary>
        public void LoadGuildIconImage()
        {
            LoadGuildIconSprite(_viewModel.GuildIconResourceID).Subscribe(
                sprite =>
                {
                    _guildIcon.sprite = sprite;
                    _guildIcon.gameObject.SetActive(true);
                }, ex =>
                {
                    _guildIcon.gameObject.SetActive(false);
                    Debug.unityLogger.LogError("AssetBundle", "[GuildIcon]" + ex.Message);
                }).AddTo(this);
        }

        /// <summary>
        /// Entry point. It must be called once with a view model before anything else in this class
        /// is used.
        /// </summary>
        public void Bind(IOtherUserGuildInformationViewModel viewModel)
        {
            // Assigned first because LoadGuildIconImage and every later line read _viewModel.
            _viewModel = viewModel;
            LoadGuildIconImage();
            _guildName.text = _viewModel.GuildName;
            _notAffiliatedGuildAttentionText.gameObject.SetActive(_viewModel.IsShowNotAffiliatedGuildAttention);
            _sameGuildAttentionText.gameObject.SetActive(_viewModel.IsShowAffiliationSameGuild);
            // A member of the same guild gets no actions. The State subscription below skips
            // updates while this flag is true, so these buttons stay hidden.
            if (_viewModel.IsShowAffiliationSameGuild)
            {
                _scoutButton.gameObject.SetActive(false);
                _cancelScoutButton.gameObject.SetActive(false);
                _subscriptionRequestGuild.gameObject.SetActive(false);
            }

            BindToButton();

            // The filter reads IsShowAffiliationSameGuild on each emission, not only at bind time.
            // Example: state SentScout shows only the cancel-scout button;
            // ApproveRequestSubscription shows only the join request button.
            _viewModel.State
                .Where(_ => !_viewModel.IsShowAffiliationSameGuild)
                .Subscribe(state =>
                {
                    _scoutButton.gameObject.SetActive(state == OtherUserInformationGuildState.CanScout);
                    _cancelScoutButton.gameObject.SetActive(state == OtherUserInformationGuildState.SentScout);
                    _subscriptionRequestGuild.gameObject.SetActive(
                        state == OtherUserInformationGuildState.ApproveRequestSubscription);
                }).AddTo(this);

            // Applies the same button mapping, filtered by IsJoinedOtherGuild instead. When both
            // filters pass, both bodies run and write identical visibility values.
            _viewModel.State
                .Where(_ => _viewModel.IsJoinedOtherGuild)
                .Subscribe(state =>
                {
                    _scoutButton.gameObject.SetActive(state == OtherUserInformationGuildState.CanScout);
                    _cancelScoutButton.gameObject.SetActive(state == OtherUserInformationGuildState.SentScout);
                    _subscriptionRequestGuild.gameObject.SetActive(
                        state == OtherUserInformationGuildState.ApproveRequestSubscription);
                }).AddTo(this);

            // The remaining subscriptions route each popup request from the view model to its Show
            // method. Streams carrying a user name pass it through. The rest ignore their value.
            viewModel.ShowConfirmScoutPopup
                .Subscribe(ShowConfirmScoutPopup)
                .AddTo(this);

            viewModel.ShowConfirmCancelScoutPopup
                .Subscribe(ShowConfirmCancelScoutPopup)
                .AddTo(this);

            viewModel.ShowGuildScountSuccessPopup
                .Subscribe(ShowGuildScountSuccessPopup)
                .AddTo(this);

            viewModel.ShowGuildCancelScountFailPopup
                .Subscribe(_ => { ShowFailCancelScoutPopup(); }).AddTo(this);

            viewModel.ShowGuildCancelScountSuccessPopup
                .Subscribe(ShowSuccessCancelScoutPopup)
                .AddTo(this);

            viewModel.ShowGuildAlreadyMaxScoutCountPopup
                .Subscribe(ShowGuildAlreadyMaxScoutCountPopup)
                .AddTo(this);

            viewModel.ShowGuildAlreadyMaxScoutingCountPopup
                .Subscribe(_ => { ShowGuildAlreadyMaxScoutingCountPopup(); })
                .AddTo(this);

            viewModel.ShowGuildAlreadyMaxGuildMemberPopup
                .Subscribe(_ => { ShowGuildAlreadyMaxGuildMemberPopup(); })
                .AddTo(this);
        }

        /// <summary>
        /// Only forwards clicks. Whether a click is acted on, and which popup follows, is decided
        /// by the view model.
        /// </summary>
        private void BindToButton()
        {
            _cancelScoutButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    _viewModel.OnClickCancelScoutButton();
                })
                .AddTo(this);

            _scoutButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    _viewModel.OnClickScoutButton();
                })
                .AddTo(this);

            _subscriptionRequestGuild.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    _viewModel.OnClickSubscriptionRequestGuild();
                })
                .AddTo(this);
        }

        /// <summary>
        ///     加入済みのギルドのアイコン画像の読み込み
        /// </summary>
        public IObservable<Sprite> LoadGuildIconSprite(string iconResourceId)
        {
            // Delegates to GuildIconLoader and returns its observable unchanged. The caller
            // handles success and error.
            return GuildIconLoader.LoadGuildIconImage(iconResourceId);
        }
	}
}
