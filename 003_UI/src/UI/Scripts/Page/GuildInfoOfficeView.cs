/*
 * Drives the guild office page. Bind stores the view model in a reactive property that Start
 * watches, so Initialize runs once both have happened, in either order. Initialize shows either
 * the my-guild group or the not-affiliated group, wires the search field and navigation buttons to
 * view-model calls, and keeps the guild card list and the scout notice icon in step with the view
 * model's streams. Bind may also open a dissolved-guild popup, and any button on that popup closes
 * it and reports back through the view model. Bind then requests the other-user page, and Start
 * plays the my-page BGM.
 */
using System;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
    // ギルドインフォイスオフィスPagesView
    public class GuildInfoOfficeView : MonoBehaviour
    {
        /// <summary>
        /// Marker appended to a dissolved guild's name and formatted with the guild ID; for an ID
        /// of 5 it reads "_guild_deleted_5". It is stripped before the name is shown.
        /// </summary>
        private const string ALREADY_DISOLUTED_FORMAT_TEXT = "_guild_deleted_{0:D1}"; // 解散済みギルドの判別用文字列            
        /// <summary>
        /// Common popup ID used for two things: fetching the transition config that receives the
        /// body text, and opening the popup.
        /// </summary>
        private const int ALREADY_DISOLUTED_POPUP_ID = 211; // ポップアップID
        /// <summary>
        /// {0} takes the guild name after the marker has been removed.
        /// </summary>
        private const string ALREADY_DISOLUTED_BODY_FORMAT = "{0}　が\n解散されたため、ギルドから強制脱退されました。"; // 本文

        [SerializeField, Header("カテゴリプレート")]
        private NodeFactory _categoryPlateNode;

        [SerializeField, Header("チャットボタン")]
        private NodeFactory _chatButtonNode;

        [SerializeField, Header("フッター")]
        private NodeFactory _footerANode;

        [SerializeField, Header("検索ボタン")]
        private Button _searchButton;

        [SerializeField, Header("詳細検索ボタン")]
        private Button _detailSearchButton;

        [SerializeField, Header("ギルド名検索入力")]
        private WebGLNativeInputField _searchNameInputField;

        [SerializeField, Header("使用できない文字：検索名")]
        private GameObject _warningSearchNameNode;

        [SerializeField, Header("スライドリスト")]
        private NodeFactory _slideList;

        [SerializeField, Header("検索結果なしテキスト")]
        private Text _nothingText;

        /// <summary>
        /// These four objects are shown only when the view model reports a joined guild; see
        /// SetShowGuildGroup.
        /// </summary>
        [SerializeField, Header("マイギルドアイコン")]
        private Image _myGuildIcon;

        [SerializeField, Header("マイギルド名ベース")]
        private GameObject _myGuildNameObject;

        [SerializeField, Header("マイギルド名")]
        private Text _myGuildName;

        [SerializeField, Header("マイギルドボタン")]
        private Button _myGuildButton;

        /// <summary>
        /// The note and the two buttons after it are shown only when no guild is joined.
        /// </summary>
        [SerializeField, Header("注意固定テキスト")]
        private Text _notAffiliatedText;

        [SerializeField, Header("申請中リストボタン")]
        private Button _applyingButton;

        [SerializeField, Header("ギルド結成ボタン")]
        private Button _formedAGuildButton;

        [SerializeField, Header("スカウトリストボタン")]
        private Button _scoutListButton;
        
        /// <summary>
        /// Visible only while IsScout is true and the notice sprite has finished loading.
        /// </summary>
        [SerializeField, Header("注目アイコン")]
        private Image _exclamationMarkIcon;
        
        /// <summary>
        /// Start subscribes to this property and runs Initialize for each non-null value. A
        /// ReactiveProperty hands its current value to new subscribers, so Bind may come before or
        /// after Start.
        /// </summary>
        private readonly ReactiveProperty<IGuildInfoOfficeViewModel> _viewModel = new ReactiveProperty<IGuildInfoOfficeViewModel>();

        /// <summary>
        /// These click subscriptions are kept so SetButtonSubscribe can dispose the previous set
        /// before subscribing again, leaving one handler per button.
        /// </summary>
        private IDisposable _detailSearchButtonDiposable;
        private IDisposable _myGuildButtonDiposable;
        private IDisposable _applyingButtonDiposable;
        private IDisposable _scoutListButtonDiposable;
        private IDisposable _formedAGuildButtonDiposable;

        /// <summary>
        /// Assigning the view model below is what triggers Initialize through the subscription made
        /// in Start. The dissolved-guild check and the other-user page request then run in that
        /// order.
        /// </summary>
        public void Bind(IGuildInfoOfficeViewModel viewModel, IReactiveProperty<IGuild> onShowAlreadyDisolutionPopup, Program.Scripts.Domains.GameUser.ID otherGameUserID)
        {
            _viewModel.Value = viewModel;

            // 解散済みギルドのポップアップ当たり判定処理
            SetShowAlreadyDisolutedPopup(viewModel, onShowAlreadyDisolutionPopup);
            
            // 他ユーザー画面に遷移                
            OtherUserTransitionViewModel.ShowOtherUserInfoPage(otherGameUserID, BattlePvpAfterTransitionType.GuildInfo);
        }

        /// <summary>
        /// Runs for every non-null view model that is set. Button handlers are replaced through
        /// SetButtonSubscribe, while every other subscription made here stays tied to this object's
        /// lifetime.
        /// </summary>
        private void Initialize(IGuildInfoOfficeViewModel viewModel)
        {
            //　マイギルドのグループ表示切り替え
            SetShowGuildGroup(viewModel);

            // 注目ボタンアイコンセット
            LoadIcon(viewModel.IsScout);
            
            SetSubscribeSearch(viewModel);

            SetButtonSubscribe(viewModel);

            // カテゴリプレートの生成
            _categoryPlateNode.Instance.GetComponent<CategoryPlateView>().Bind(viewModel.CategoryPlate);

            _chatButtonNode.Instance.SetActive(true);

            // フッターの生成
            _footerANode.Instance.SetActive(true);

            // スライドリスト生成
            viewModel.SlideListGuildInfoOfficeViewModel
                     .Where(x => x != null)
                     .Subscribe(slideList =>
                                {                                                                                                            
                                    // Every non-null list update reaches the slide list here,
                                    // empty ones included; SubscribeSlideList adds the handling of
                                    // the empty-result text.
                                    _slideList.Instance.GetComponent<SlideListJView>().UpdateList(slideList);                                    
                                })
                     .AddTo(this);

            viewModel.UpdateScoutList.Subscribe(d =>
                                                {
                                                    // IsScout is read again on each scout-list update,
                                                    // so the notice icon follows the latest state.
                                                    LoadIcon(viewModel.IsScout);
                                                })
                                                .AddTo(this);
            
            SubscribeSlideList(viewModel);
        }

        /// <summary>
        /// アイコンの読み込み
        /// </summary>
        /// <param name="isShow"></param>
        private void LoadIcon(bool isShow)
        {
            // A false flag hides the icon at once; a true flag shows it only after the notice
            // sprite has loaded.
            if (!isShow)
            {
                _exclamationMarkIcon.gameObject.SetActive(false);
                return;
            }
            // ボタンアイコン読み込み
            CommonIconLoader
                .LoadNoticeIconImage()
                .Subscribe(sprite =>
                           {
                               _exclamationMarkIcon.sprite = sprite;
                               _exclamationMarkIcon.gameObject.SetActive(true);
                           })
                .AddTo(this); 
        }
        
        /// <summary>
        /// 解散済みポップアップを表示するかのせりふを登録する
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="onShowAlreadyDisolutionPopup"></param>
        private void SetShowAlreadyDisolutedPopup(IGuildInfoOfficeViewModel viewModel, IReactiveProperty<IGuild> onShowAlreadyDisolutionPopup)
        {
            // Only a property that already holds a guild when Bind runs is watched. One that is
            // still null at that point is never subscribed, so no popup appears for it.
            if (onShowAlreadyDisolutionPopup.Value == null)
            {
                return;
            }

            // The current value is delivered at subscribe time, so a qualifying guild opens the
            // popup immediately. A guild qualifies if it is still marked as joined or carries a
            // non-zero ID.
            onShowAlreadyDisolutionPopup
                .Where(guild => (guild.IsJoinedGuild || (guild.ID != 0)))
                .Subscribe(guild =>
                           {
                               CommonPopupTransition transition = PopupController.Instance.GetCommonPopupTransition(ALREADY_DISOLUTED_POPUP_ID);

                               // Example: the name "Alpha_guild_deleted_5" with ID 5 becomes
                               // "Alpha"; a name without the marker is kept unchanged.
                               string guildName = guild.Name.Replace(string.Format(ALREADY_DISOLUTED_FORMAT_TEXT, guild.ID), string.Empty);
                               transition.Config.BodyText = string.Format(ALREADY_DISOLUTED_BODY_FORMAT, guildName);

                               // The popup opens only after the body text has been set on its
                               // config. Whichever button the user picks closes the popup and
                               // clears the dissolution history for this guild ID.
                               SubscribePopUpSelectButton(ALREADY_DISOLUTED_POPUP_ID)
                                   .Subscribe(selectType =>
                                              {
                                                  PopupController.Instance.CloseStartAsCoroutine();

                                                  // ゲームサーバーへポップアップ確認済みリクエスト
                                                  viewModel.DeleteGuildDisolutionHistory(guild.ID);
                                              })
                                   .AddTo(this);
                           })
                .AddTo(this);    }
        
        /// <summary>
        /// 検索入力の購読
        /// </summary>
        /// <param name="viewModel"></param>
        private void SetSubscribeSearch(IGuildInfoOfficeViewModel viewModel)
        {
            // Each edit is normalised and checked here. The search button is disabled first and
            // turned back on only if the text passes both checks.
            _searchNameInputField
                .OnValueChangedAsObservable()
                .Subscribe(searchName =>
                {
                    _searchButton.interactable = false;

                    // 改行は削除
                    string searchText = searchName;
                    // Any newline cuts the text down to a single line and ends editing of the
                    // field.
                    int newLineCount = CheckUserInput.Instance.CountNewLineIn(searchText);
                    if (newLineCount > 0)
                    {
                        searchText = CheckUserInput.Instance.LimitLineCount(searchText, 1);
                        _searchNameInputField.DeactivateInputField();
                    }

                    // 入力値に使用できない文字（アドビ日本語互換領域）が含まれているかチェック
                    bool isAdobeJapan = CheckUserInput.Instance.DetectIsAdobeJapanString(searchText);

                    // 使用できない文字が含まれている場合、警告文章を表示
                    _warningSearchNameNode.SetActive(!isAdobeJapan);

                    // The cleaned single-line text is written back into the field.
                    _searchNameInputField.text = searchText;

                    // The button is enabled only when every character passes the check and
                    // something other than whitespace remains; input such as "   " leaves it
                    // disabled.
                    _searchButton.interactable = (isAdobeJapan && (_searchNameInputField.text.Trim().Length > 0));
                })
                .AddTo(this);

            _searchButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                           {
                               // The field text is sent without trimming, so leading or trailing
                               // spaces reach OnClickSearchButton.
                               string searchName = _searchNameInputField.text;
                               viewModel.OnClickSearchButton(searchName);
                           })
                .AddTo(this);
        }
        
        /// <summary>
        /// スライドリストの購読
        /// </summary>
        /// <param name="viewModel"></param>
        private void SubscribeSlideList(IGuildInfoOfficeViewModel viewModel)
        {
            // スライドリスト生成
            viewModel.SlideListGuildInfoOfficeViewModel
                     .Where(x => x != null)
                     .Subscribe(slideList =>
                                {
                                    // An empty result shows the nothing-found text and skips this
                                    // update. Any other result hides that text and refreshes the
                                    // list.
                                    if (slideList.GuildInfoOfficeCardViewModelList.Count == 0)
                                    {
                                        _nothingText.gameObject.SetActive(true);
                                        return;
                                    }
                                    
                                    _nothingText.gameObject.SetActive(false);
                                    _slideList.Instance.GetComponent<SlideListJView>().UpdateList(slideList);
                                })
                     .AddTo(this);
        }
        
        /// <summary>
        /// Each button maps to one view-model handler. Disposing the old subscription first means a
        /// repeated Initialize does not stack handlers, and AddTo still ends them when this object
        /// is destroyed.
        /// </summary>
        private void SetButtonSubscribe(IGuildInfoOfficeViewModel viewModel)
        {
            // 詳細検索
            _detailSearchButtonDiposable?.Dispose();
            _detailSearchButtonDiposable = _detailSearchButton.OnClickAsObservable()
                .Subscribe(_ =>
                           {
                               viewModel.OnClickDetailSearchButton();
                           })
                .AddTo(this);

            // MyGuild
            _myGuildButtonDiposable?.Dispose();
            _myGuildButtonDiposable = _myGuildButton.OnClickAsObservable()
                .Subscribe(_ =>
                           {
                               viewModel.OnClickMyGuildButton();
                           })
                .AddTo(this);

            // 申請中リストボタン
            _applyingButtonDiposable?.Dispose();
            _applyingButtonDiposable = _applyingButton.OnClickAsObservable()
                .Subscribe(_ =>
                           {
                               viewModel.OnClickApplyingButton();
                           })
                .AddTo(this);

            // スカウトリストボタン
            _scoutListButtonDiposable?.Dispose();
            _scoutListButtonDiposable = _scoutListButton.OnClickAsObservable()
                .Subscribe(_ =>
                           {
                               viewModel.OnClickScoutListButton();
                           })
                .AddTo(this);

            // ギルド結成ボタン
            _formedAGuildButtonDiposable?.Dispose();
            _formedAGuildButtonDiposable = _formedAGuildButton
                                           .OnClickAsObservable()
                                           .Subscribe(_ =>
                                                      {
                                                          viewModel.OnClickFormedAGuildButton();
                                                      })
                                           .AddTo(this);
        }

        /// <summary>
        /// Myギルドのセット
        /// </summary>
        private void SetShowGuildGroup(IGuildInfoOfficeViewModel viewModel)
        {
            // True (joined) shows the my-guild button, icon and name. False shows the
            // not-affiliated note plus the applying-list and form-guild buttons. The scout list
            // button is not touched in either case.
            var isHideGuildGroup = viewModel.IsJoinedGuild;
            _myGuildButton.gameObject.SetActive(isHideGuildGroup);
            _myGuildIcon.gameObject.SetActive(isHideGuildGroup);
            _myGuildName.gameObject.SetActive(isHideGuildGroup);
            _myGuildNameObject.SetActive(isHideGuildGroup);

            _notAffiliatedText.gameObject.SetActive(!isHideGuildGroup);
            _applyingButton.gameObject.SetActive(!isHideGuildGroup);
            _formedAGuildButton.gameObject.SetActive(!isHideGuildGroup);

            // When no guild is joined, GuildInfoViewModel is never read, so no icon is loaded and
            // no name is set.
            if (!isHideGuildGroup)
            {
                return;
            }

            //アイコンのロード
            GuildIconLoader
                .LoadGuildIconImage(viewModel.GuildInfoViewModel.IconResourceID)
                .Subscribe(sprite =>
                           {
                               _myGuildIcon.sprite = sprite;
                               _myGuildIcon.gameObject.SetActive(true);
                           })
                .AddTo(this);
            // The name is set at once, while the icon appears only when its asynchronous load
            // completes.
            _myGuildName.text = viewModel.GuildInfoViewModel.Name;
        }

        /// <summary>
        /// ポップアップの表示とボタンの購読を行う
        /// </summary>
        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            // ポップアップ表示
            return
                Observable
                    .FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID))
                    .SelectMany(x => x);
        }
        
        /// <summary>
        /// Subscribes to the view model and starts the my-page BGM; a null clip from the loader
        /// plays nothing.
        /// </summary>
        private void Start()
        {
            // ViewModelがnullでなくなったら中身を生成
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
            
            // BGM再生
            BgmSoundLoader.LoadMyPage()
                .Subscribe(audioClip =>
                           {
                               if (audioClip == null)
                               {
                                   return;
                               }
                                     
                               Debug.Log(audioClip);
                               SoundPlayer.Instance.PlayBgm(audioClip);       
                           })
                .AddTo(this);    
        }
    }
}
