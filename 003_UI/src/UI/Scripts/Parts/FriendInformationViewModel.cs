/*
 * Renders one friend's information card: the user thumbnail, rank, name, the guild name or a red
 * no-guild text, and two guild icons. Despite its name it is a MonoBehaviour placed in the UI.
 * Bind is the entry point: it stores the friend data, starts the icon loads, fills the texts,
 * connects the tap handler and records which friend page is current. A tap opens
 * OtherUserInformationTransition with that page type and the card view model passed in.
 * GetLastLoginTimeText depends on the login time that Bind stores, so it must be called after
 * Bind.
 */
using System;
using UniRx;
using UI.Scripts.Route;
using UI.Scripts.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.Settings.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Sound;
using UI.Scripts.Interfaces.Friend.SubPage;
using UnityEngine.UI;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class FriendInformationViewModel : MonoBehaviour
    {
        /// <summary>
        /// Resource IDs passed to CommonIconLoader for the guild member and guild icons.
        /// </summary>
        private const string GUILD_MEMBER_ICON_RESOURCE_ID = "Othe0021";
        private const string GUILD_ICON_RESOURCE_ID = "Othe0020";
        /// <summary>
        /// Shown in red when the friend belongs to no guild.
        /// </summary>
        private const string NOT_BELONG_GUILD_TEXT = "ギルド未所属";

        [SerializeField] private Image _userIconImageView;
        [SerializeField] private Text _userRankView;
        [SerializeField] private Image _guildMemberIcon;

        [SerializeField] private Text _userNameView;

        [SerializeField] private Image _guildIcon;
        [SerializeField] private Text _guildNameView;

        [SerializeField]
        private InputActionEventTrigger _inputActionEventTrigger;

        /// <summary>
        /// Set in Bind and read by the tap handler for the friend's game user ID.
        /// </summary>
        private IFriendInformationViewModel _friendInformation;

        private DateTime _lastLogin;
        /// <summary>
        /// Set by SetAfterTransitionPage. It keeps its default value when the current page name
        /// matches none of the four cases.
        /// </summary>
        private BattlePvpAfterTransitionType _battlePvpAfterTransitionType;

        private void LoadUserIconImage(string resourceId)
        {
            // If loading fails, the error handler hides the icon and the error goes no further.
            UserThumbnailCommonLoader.Load(resourceId)
                .Subscribe(sprite =>
                {
                    _userIconImageView.sprite = sprite;
                    _userIconImageView.gameObject.SetActive(true);
                }, ex =>
                {
                    _userIconImageView.gameObject.SetActive(false);
                })
                .AddTo(this);
        }

        private void LoadCommonIconImage()
        {
            // Both guild icons are loaded whether or not the friend has a guild. Each image
            // becomes active only when its sprite arrives.
            CommonIconLoader.LoadGuildCommonIconImage(GUILD_MEMBER_ICON_RESOURCE_ID)
                .Subscribe(sprite =>
                {
                    _guildMemberIcon.sprite = sprite;
                    _guildMemberIcon.gameObject.SetActive(true);
                })
                .AddTo(this);

            CommonIconLoader.LoadGuildCommonIconImage(GUILD_ICON_RESOURCE_ID)
                .Subscribe(sprite =>
                {
                    _guildIcon.sprite = sprite;
                    _guildIcon.gameObject.SetActive(true);
                })
                .AddTo(this);
        }

        private void SetUpInputActionClickEvent(IFriendListCardFriendViewModel friendListCardFriendViewModel)
        {
            // The trigger is enabled before the click stream is subscribed.
            _inputActionEventTrigger.EnableTrigger();
            _inputActionEventTrigger
                .OnInputActionAsObservable(InputActionType.Click)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Subscribe(_ =>
                {
                    // タップ
                    SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    // The handler reads _friendInformation and _battlePvpAfterTransitionType at
                    // tap time, by which point Bind has set both.
                    var otherUserInformationTransition = PopupController.Instance
                            .GetTransition<OtherUserInformationTransition>();
                    otherUserInformationTransition.SetOtherGameUserID(_friendInformation.GameUserID,
                        _battlePvpAfterTransitionType, friendListCardFriendViewModel);

                    TransitionController.Instance
                        .Transition<OtherUserInformationTransition>(otherUserInformationTransition);
                })
                .AddTo(this);
        }

        private void SetGuildNameText(IFriendInformationViewModel friendInformation)
        {
            // Non-members get the fixed text drawn in red. Members get their guild name with the
            // colour left unchanged.
            if (!friendInformation.IsBelongGuild) // ギルドに所属していない
            {
                _guildNameView.GetComponent<Text>().color = Color.red;
                _guildNameView.text = NOT_BELONG_GUILD_TEXT;
            }
            else //ギルドに所属してる
            {
                _guildNameView.text = friendInformation.GuildName;
            }
        }

        /// <param name="friendInformation">フレンド情報</param>
        public void Bind(IFriendInformationViewModel friendInformation, IFriendListCardFriendViewModel friendListCardFriendViewModel)
        {
            // Stored first so the tap handler connected below has friend data to read.
            // SetAfterTransitionPage runs last, and its result is read only when a tap occurs.
            _friendInformation = friendInformation;
            LoadUserIconImage(friendInformation.IconResourceId);
            LoadCommonIconImage();
            _userNameView.text = friendInformation.UserName;
            _userRankView.text = friendInformation.UserRank.ToString();
            _lastLogin = friendInformation.lastLogin;
            SetGuildNameText(friendInformation);
            SetUpInputActionClickEvent(friendListCardFriendViewModel);
            SetAfterTransitionPage();
        }

        private void SetAfterTransitionPage()
        {
            PageTransition pageTransition = PageRouter.Instance.CurrentPageTransition;
            // Picks the page type by matching the current page transition's name. The names must
            // match exactly: any other page leaves the field unchanged.
            switch (pageTransition.name)
            {
                case "FriendMainTransition":
                    _battlePvpAfterTransitionType = BattlePvpAfterTransitionType.FriendMain;
                    break;

                case "FriendApprovalTransition":
                    _battlePvpAfterTransitionType = BattlePvpAfterTransitionType.FriendApproval;
                    break;

                case "FriendRequestTransition":
                    _battlePvpAfterTransitionType = BattlePvpAfterTransitionType.FriendRequest;
                    break;

                case "FriendSearchTransition":
                    _battlePvpAfterTransitionType = BattlePvpAfterTransitionType.FriendSearch;
                    break;
            }
        }

        public string GetLastLoginTimeText()
        {
            // Age of the last login relative to local time. For example, a login three hours ago
            // gives a 3-hour span to LoginDate.GetLastLoginText.
            TimeSpan timeLag = DateTime.Now - _lastLogin;
            return LoginDate.GetLastLoginText(timeLag);
        }
    }
}
