/*
 * Shows one card of the current guild's member list: thumbnail, post emblem, name, rank and last
 * login, plus a click that opens the member unless the card is the player's own. Bind only stores
 * the view model in a ReactiveProperty; Start subscribes to it, skipping null, so Initialize runs
 * at Start for a view model bound earlier, or at once for one bound after Start.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Guild
{
    /// <summary>
    /// 現在所属しているギルドの表示
    /// </summary>
    public class MyGuildMemberCardView : MonoBehaviour
    {
        //ユーザーサムネイル
        [SerializeField, Tooltip("ユーザーサムネイル")]
        private Image _userIconImage;

        //マスターエンブレム
        [SerializeField, Tooltip("マスターエンブレム")]
        private Image _guildMasterIconImage;

        //サブマスターエンブレム
        [SerializeField, Tooltip("サブマスターエンブレム")]
        private Image _subGuildMasterIconImage;

        //一般エンブレム
        [SerializeField, Tooltip("一般エンブレム")]
        private Image _generalIconImage;

        //ユーザー名
        [SerializeField, Tooltip("ユーザー名")]
        private Text _userNameText;

        //ユーザーランク
        [SerializeField, Tooltip("ユーザーランク")]
        private Text _userRankText;

        //最終ログイン
        [SerializeField, Tooltip("最終ログイン")]
        private Text _lastLoginText;

        //ボタンイベントの対象オブジェクト
        [SerializeField, Tooltip("ボタンイベントの対象オブジェクト")]
        private Button _buttonObject;

        /// <summary>
        /// ReactiveProperty ignores being set to the same instance again, so rebinding the same
        /// view model does not re-run Initialize; a different one runs it again and adds new
        /// subscriptions.
        /// </summary>
        private readonly ReactiveProperty<IMyGuildMemberCardViewModel> _viewModel =
            new ReactiveProperty<IMyGuildMemberCardViewModel>();

        public void Bind(IMyGuildMemberCardViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(IMyGuildMemberCardViewModel viewModel)
        {
            UserThumbnailCommonLoader.Load(viewModel.UserData.IconResourceID)
                .Subscribe(sprite =>
                {
                    _userIconImage.sprite = sprite;
                    _userIconImage.gameObject.SetActive(true);
                }).AddTo(this);
            SetGuildIcon(viewModel.UserData.Post);
            _userNameText.text = viewModel.UserData.Name;
            _userRankText.text = viewModel.UserData.Rank.ToString();
            viewModel.UserData.LastLoginTimeSpan.Subscribe(time =>
            {
                LoginDate.SetLastLoginText(time, _lastLoginText);
            }).AddTo(this);

            // The player's own card gets no click handler, so tapping it does nothing.
            if (viewModel.IsSelf)
            {
                return;
            }

            _buttonObject.OnClickAsObservable()
                .Subscribe(_ => viewModel.UserData.OnClick())
                .AddTo(this);
        }

        /// <summary>
        /// Shows only the emblem matching post and loads its sprite into it. Master and SubMaster
        /// pick their own images; every other value falls to the general image, which
        /// LoadGuildPostIcon activates when its sprite arrives even if the post was not General.
        /// </summary>
        private void SetGuildIcon(GuildPost post)
        {
            var isMaster = post == GuildPost.Master;
            var isSubMaster = post == GuildPost.SubMaster;
            _guildMasterIconImage.gameObject.SetActive(isMaster);
            _subGuildMasterIconImage.gameObject.SetActive(isSubMaster);
            _generalIconImage.gameObject.SetActive(post == GuildPost.General);
            if (isMaster)
            {
                LoadGuildPostIcon(post, _guildMasterIconImage);
            }
            else if (isSubMaster)
            {
                LoadGuildPostIcon(post, _subGuildMasterIconImage);
            }
            else
            {
                LoadGuildPostIcon(post, _generalIconImage);
            }
        }

        private void LoadGuildPostIcon(GuildPost post, Image image)
        {
            CommonIconLoader.LoadGuildPostIconImage(post).Subscribe(sprite =>
            {
                image.sprite = sprite;
                image.gameObject.SetActive(true);
            }).AddTo(this);
        }

        private void Start()
        {
            // ReactiveProperty pushes its current value on subscribe, so a Bind made before Start
            // is not lost.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
