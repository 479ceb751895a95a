/*
 * Shows a user's profile in a popup: the icon with a notice mark, rank and experience progress,
 * name, guild, arena class, RP, total ranking and partner character. A view model passed to Bind
 * is stored in a reactive property. Start subscribes to that property, so Initialize runs for each
 * non-null model whether Bind is called before or after Start. Initialize wires the buttons to the
 * model's click handlers and fills each area, observing the values the model exposes as streams
 * and reading the rest once. Every subscription is tied to this object's lifetime through AddTo,
 * and Open and Close play the animator's open and close states.
 */
using System;
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.UserProfile;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.UserProfile
{
    public class UserProfileView : Parts.Popup
    {
        #region Constant
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// Shown as the guild name, in red, when the view model's guild name is null; it is
        /// assigned as plain text and never passed to string.Format.
        /// </summary>
        private const string GUILD_NAME_FORMAT = "ギルド未所属";
        /// <summary>
        /// Turns the whole percent into the rate text, so 75 becomes "75%".
        /// </summary>
        private const string RANK_RATE_FORMAT = "{0}%";
        /// <summary>
        /// Scales the 0–1 progress ratio to a whole percent, and is also the percent shown at the
        /// maximum rank.
        /// </summary>
        private const int MAX_RATE = 100;
        #endregion // Constant

        #region SerializeField
        //////////////////////////////////////////////////////
        /// <summary>
        /// ポップアップアニメーション
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        //////////////////////////////////////////////////////
        /// <summary>
        /// 閉じるボタン
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("閉じるボタン")]
        private Button _cancelButton;

        //////////////////////////////////////////////////////
        /// <summary>
        /// 通知アイコン
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("通知アイコン")]
        private Image _noticeIconImage;

        //////////////////////////////////////////////////////
        /// <summary>
        /// ユーザーアイコン
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("ユーザーアイコン")]
        private Image _userIconImage;

        //////////////////////////////////////////////////////
        /// <summary>
        /// アイコン変更ボタン
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("アイコン変更ボタン")]
        private InputActionEventTrigger _userIconChangeButton;

        //////////////////////////////////////////////////////
        /// <summary>
        /// ユーザーランク
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("ユーザーランクテキスト")]
        private Text _userRankText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// 次のランクまでの必要経験値
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("次のランクまでの必要経験値")]
        private Text _needExpText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// 経験値ゲージ
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("経験値ゲージ")]
        private GameObject _expGauge;

        //////////////////////////////////////////////////////
        /// <summary>
        /// ユーザーランク割合テキスト
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("ユーザーランク割合テキスト")]
        private Text _userRankRateText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// ユーザー名
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("ユーザー名テキスト")]
        private Text _userNameText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// ユーザー名変更ボタン
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("ユーザー名変更ボタン")]
        private Button _userNameChangeButton;

        //////////////////////////////////////////////////////
        /// <summary>
        /// ギルド名
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("ギルド名テキスト")]
        private Text _guildNameText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// アリーナクラスアイコン
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("アリーナクラスアイコン")]
        private Image _arenaClassIconImage;

        //////////////////////////////////////////////////////
        /// <summary>
        /// アリーナクラス名
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("アリーナクラス名テキスト")]
        private Text _arenaClassNameText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// RP
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("RPテキスト")]
        private Text _rpText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// アリーナ総合順位
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("アリーナ総合順位テキスト")]
        private Text _areneTotalRankingText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// パートナーキャラ画像
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("パートナーキャラ画像")]
        private NodeFactory _partnerCharaNode;

        //////////////////////////////////////////////////////
        /// <summary>
        /// パートナーキャラ冠名
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("パートナーキャラ冠名テキスト")]
        private Text _partnerCrownNameText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// パートナーキャラ名
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("パートナーキャラ名テキスト")]
        private Text _partnerNameText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// 固定テキスト：未設定
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("固定テキスト：未設定")]
        private Text _partnerNotingText;

        //////////////////////////////////////////////////////
        /// <summary>
        /// パートナー変更ボタン
        /// </summary>
        //////////////////////////////////////////////////////
        [SerializeField]
        [Header("パートナー更新ボタン")]
        private Button _partnerChangeButton;

        #endregion

        /// <summary>
        /// White at 40% alpha, handed to the popup controller as its filter color each time
        /// Initialize runs.
        /// </summary>
        private readonly Color _popupColor = new Color(1, 1, 1, 0.4f);

        /// <summary>
        /// Starts as null; Start filters null out, so nothing is drawn until Bind supplies a model.
        /// </summary>
        private ReactiveProperty<IUserProfileViewModel> _viewModel = new ReactiveProperty<IUserProfileViewModel>();

        /// <summary>
        /// A ReactiveProperty only emits when the value changes, so binding the same instance a
        /// second time does not run Initialize again.
        /// </summary>
        public void Bind(IUserProfileViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Each call adds its subscriptions on top of those from models bound earlier, because
        /// nothing here disposes them before this object is destroyed.
        /// </summary>
        private void Initialize(IUserProfileViewModel viewModel)
        {
            PopupController.Instance.ChangeFilterColor(_popupColor);

            SetButtonObservble(viewModel);

            // ユーザーアイコン
            viewModel.UserIconResourceID.Subscribe(id =>
                {
                    // Each emitted resource ID starts its own thumbnail load. The image is
                    // revealed when the load finishes, and it is also revealed on a load error, in
                    // which case it keeps whatever sprite it already had.
                    UserThumbnailCommonLoader.Load(id)
                    .Subscribe(sprite => {
                        _userIconImage.sprite = sprite;
                        _userIconImage.gameObject.SetActive(true);
                    },
                    ex => {
                        _userIconImage.gameObject.SetActive(true);
                    })
                    .AddTo(this);
                },
                ex => {
                    // An error from the ID stream itself also just reveals the image.
                    _userIconImage.gameObject.SetActive(true);
                })
            .AddTo(this);


            // プロフィール画像変更後ならマークを表示する
            viewModel.IsNewUserIcon
                .Subscribe(UpdateNoticeIcon)
                .AddTo(this);


            SetUserRankData(viewModel);

            SetAreneData(viewModel);

            SetPartnerData(viewModel);

            // ユーザー名
            viewModel.UserName
                .Subscribe(name => {
                    _userNameText.text = name;
                })
                .AddTo(this);

            // ギルド名
            var text = _guildNameText.GetComponent<Text>();
            // The guild name is read once and not observed, so a later change in the model is only
            // shown if Initialize runs again. The color components work out to (1,0,0,1), which is
            // red, for no guild and (1,1,1,1), which is white, otherwise.
            if(viewModel.GuildName == null) {
                // 未所属
                text.color = new Color(255f/255f, 0f/255f, 0f/255f, 255f/255f);
                _guildNameText.text = GUILD_NAME_FORMAT;
            } else {
                text.color = new Color(255f/255f, 255f/255f, 255f/255f, 255f/255f);
                _guildNameText.text = viewModel.GuildName;
            }
        }

        /// <summary>
        /// The close button goes straight to the popup controller. The other three only forward the
        /// click to the matching view model handler, which decides what follows. The icon change
        /// listens to an InputActionEventTrigger stream rather than a Button click, and every
        /// handler captures the model passed in here.
        /// </summary>
        private void SetButtonObservble(IUserProfileViewModel viewModel)
        {
            _cancelButton.OnClickAsObservable()
                .Subscribe(_ => {
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);

            _userIconChangeButton.OnInputActionAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickUserIconChangeButton();
                })
                .AddTo(this);

            _userNameChangeButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickUserNameChangeButton();
                })
                .AddTo(this);

            _partnerChangeButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickPartnerChangeButton();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Arena values are read once rather than observed. The class icon becomes visible only
        /// when its sprite load succeeds.
        /// </summary>
        private void SetAreneData(IUserProfileViewModel viewModel)
        {
            // アリーナクラス
            ArenaIconImageLoader.LoadClassIcon(viewModel.ArenaClassID)
                .Subscribe(sprite => {
                    _arenaClassIconImage.sprite = sprite;
                    _arenaClassIconImage.gameObject.SetActive(true);
                }).AddTo(this);

            _arenaClassNameText.text = viewModel.ArenaClassName;

            // RP
            _rpText.text = viewModel.ArenaRP.ToString();

            // 総合順位
            _areneTotalRankingText.text = viewModel.TotalRanking.ToString();
        }

        /// <summary>
        /// The partner area follows three separate streams. The character decides whether the
        /// thumbnail node or the "not set" text is visible, while the crown name and the name each
        /// drive their own text.
        /// </summary>
        private void SetPartnerData(IUserProfileViewModel viewModel)
        {
            // パートナー
            viewModel.CharacterData
                .Subscribe(character => {
                    _partnerCharaNode.gameObject.SetActive(character != null);
                    _partnerNotingText.gameObject.SetActive(character == null);
                    // With no partner, both name texts are blanked, but a later emission on the
                    // crown-name or name stream still writes into them.
                    if(character == null) {
                        _partnerCrownNameText.text = string.Empty;
                        _partnerNameText.text = string.Empty;
                    }
                    else {
                        // The thumbnail component is taken from the node's Instance object, and
                        // the three flags go unchanged to CommonUnitThumbnail.Bind.
                        _partnerCharaNode.Instance.GetComponent<CommonUnitThumbnail>().Bind(character, false, true, false);
                    }
                })
                .AddTo(this);

            // 冠名
            viewModel.PartnerCrownName
                .Subscribe(name => {
                    _partnerCrownNameText.text = name;
                })
                .AddTo(this);

            // キャラ名
            viewModel.PartnerName
                .Subscribe(name => {
                    _partnerNameText.text = name;
                })
                .AddTo(this);
        }

        /// <summary>
        /// Rank values are read once. At the maximum rank, the remaining-experience text is hidden,
        /// the gauge is full and "100%" is shown, and the method returns before any division.
        /// </summary>
        private void SetUserRankData(IUserProfileViewModel viewModel)
        {
            // ユーザーランク
            _userRankText.text = viewModel.UserRank.ToString();

            // 最大ユーザーランクの場合
            if(viewModel.UserRank == viewModel.MaxUserRank) {
                _needExpText.gameObject.SetActive(false);
                _userRankRateText.text = string.Format(RANK_RATE_FORMAT, MAX_RATE);
                _expGauge.GetComponent<Image>().fillAmount = 1.0f;

                return;
            }

            // 次のランクまでの必要経験値
            var currentExp = viewModel.NeedExpAll - viewModel.NeedExp;
            // Example: with NeedExpAll 200 and NeedExp 50, currentExp is 150 and rate is 0.75. The
            // gauge then fills to 0.75, the need text reads "50" and the rate text reads "75%".
            var rate = (float)currentExp / (float)viewModel.NeedExpAll;
            // Math.Min keeps the fill at most 1 whenever the ratio comes out above 1.
            _expGauge.GetComponent<Image>().fillAmount = Math.Min(rate, 1.0f);
            _needExpText.text = viewModel.NeedExp.ToString();
            // The int cast truncates, so a ratio of 0.756 shows "75%", not "76%".
            _userRankRateText.text = string.Format(RANK_RATE_FORMAT, (int)(rate * MAX_RATE));
        }

        /// <summary>
        /// 差し替え対象のアイコンを表示
        /// </summary>
        private void UpdateNoticeIcon(bool isNew)
        {
            // The mark is hidden first, so a false value clears it, and for true it reappears only
            // after the notice sprite has loaded.
            _noticeIconImage.gameObject.SetActive(false);
            if(isNew) {
                LoadNoticeIcon();
            }
        }

        /// <summary>
        /// 差し替え対象のアイコンを表示
        /// </summary>
        private void LoadNoticeIcon()
        {
            // Each call starts a new load of the shared notice sprite and shows the mark when it
            // arrives.
            CommonIconLoader.LoadNoticeIconImage()
                .Subscribe(sprite => {
                    _noticeIconImage.sprite = sprite;
                    _noticeIconImage.gameObject.SetActive(true);
                })
            .AddTo(this);
        }

        /// <summary>
        /// Yields the open-state playback to whatever coroutine drives this popup.
        /// </summary>
        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);

            // The object is deactivated only after the close playback's yield returns, so the
            // closing animation stays visible while it runs.
            this.gameObject.SetActive(false);
        }

        private void Start()
        {
            // A ReactiveProperty hands its current value to a new subscriber, so a model bound
            // before Start is drawn as soon as this subscription is made.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
