/*
 * Drives the user icon picker popup: once a view model is bound, it wires the buttons and two tab
 * toggles, draws the character and special icon lists from the view model's list streams, and
 * mirrors the current selection into a preview thumbnail, a status bonus and the decision button's
 * state. Clicks and tab changes go to the view model. Its ShowPopup stream opens a common popup
 * whose answer closes this one through UserIconChangeTransition. The per-tab item counts are
 * shared state that UpdateNotingText reads to decide whether the placeholder text shows for the
 * active tab. Open and Close play the popup animator.
 */
namespace UI.Scripts.SubPage.UserProfile
{
    using System;
    using System.Collections;
    using System.Linq; 
    using DG.Tweening;
    using UI.Scripts.Interfaces.UserProfile;
    using UI.Scripts.Parts;
    using UI.Scripts.Parts.UserProfile;
    using UI.Scripts.Common.AssetBundle;
    using UI.Scripts.PageTransitions.Profile;
    using UI.Scripts.Route;
    using UI.Scripts.Utils;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;
    
    /// <summary>
    /// ユーザーアイコン変更のUI管理クラス
    /// </summary>
    public class UserIconChangeView : Parts.Popup
    {
        /// <summary> ポップアップ表示のアニメーション名 </summary>
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        /// <summary> ポップアップ非表示のアニメーション名 </summary>
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary> ステータス上昇値の表示文言 </summary>
        private const string STATUS_UP_VALUE_FORMAT = "+{0}";
        /// <summary> ポップアップ共通ID </summary>
        private const int POPUP_ID = 283;

        /// <summary> ポップアップ表示/非表示アニメーション </summary>
        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        /// <summary> 閉じるボタン </summary>
        [SerializeField]
        [Header("閉じるボタン")]
        private Button _cancelButton;

        /// <summary> 決定ボタン </summary>
        [SerializeField]
        [Header("決定ボタン")]
        private Button _decisionButton;

        /// <summary> キャラクターリストの格納用 </summary>
        [SerializeField]
        [Header("キャラクターリスト")]
        private NodeFactory _characterList;
        
        /// <summary> 特殊リストの格納用 </summary>
        [SerializeField]
        [Header("特殊リスト")]
        private NodeFactory _specialList;

        /// <summary> キャラクターリストタブ表示用のトグル </summary>
        [SerializeField]
        [Header("キャラクターリストトグル")]
        private Toggle _characterListToggle;

        /// <summary> 特殊リストタブ表示用のトグル </summary>
        [SerializeField]
        [Header("特殊リストトグル")]
        private Toggle _specialListToggle;

        /// <summary> キャラクタータブのアイコン </summary>
        [SerializeField]
        [Header("キャラクタータブのアイコン")]
        private Image _characterToggleIconImage;

        /// <summary> 特殊タブのアイコン </summary>
        [SerializeField]
        [Header("特殊タブのアイコン")]
        private Image _specialToggleIconImage;

        /// <summary> ユーザーサムネイルイメージ </summary>
        [SerializeField]
        [Header("ユーザーサムネイル")]
        private Image _userIcon;

        /// <summary> 選択枠 </summary>
        [SerializeField]
        [Header("選択枠")]
        private GameObject _selectGameObject;

        /// <summary> ステータスアイコン </summary>
        [SerializeField]
        [Header("ステータスアイコン")]
        private Image _statusIconImage;

        /// <summary> ステータス上昇値テキスト </summary>
        [SerializeField]
        [Header("ステータス上昇値テキスト")]
        private Text _statusUpValueText;

        /// <summary> タブ未取得時表示の固定テキスト </summary>
        [SerializeField]
        [Header("未取得時固定テキスト")]
        private Text _notingText;

        /// <summary> ユーザーアイコン変更ページのビューモデル</summary>
        private ReactiveProperty<IUserIconChangeViewModel> _viewModel = new ReactiveProperty<IUserIconChangeViewModel>();

        /// <summary> キャラクターリストの件数 </summary>
        private int _characterCount;

        /// <summary> 特殊リストの件数 </summary>
        private int _specialCount;
        
        /// <summary>
        /// ビューモデルのセット
        /// </summary>
        /// <param name="viewModel">ユーザーアイコン変更ページのビューモデル</param>
        public void Bind(IUserIconChangeViewModel viewModel)
        {
            // The model is kept in a ReactiveProperty so Start can run Initialize once a non-null
            // model arrives, whether Bind is called before or after Start.
            _viewModel.Value = viewModel;
        }
        
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="viewModel">ユーザーアイコン変更ページのビューモデル</param>
        private void Initialize(IUserIconChangeViewModel viewModel)
        {
            // The popup close starts before the view model hears of the cancel. Every subscription
            // here uses AddTo(this), so it is disposed when this GameObject is destroyed.
            _cancelButton
            .OnClickAsObservable(30)
            .Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
                viewModel.OnClickCancelButton();
            })
            .AddTo(this);

            // The button stays disabled until SetSelectData receives a non-null selection.
            _decisionButton.interactable = false;

            // 「決定」ボタン
            _decisionButton.OnClickAsObservable(30)
            .Subscribe(_ =>
            {
                viewModel.OnClickDecisionButton();
            })
            .AddTo(this);

            // The Where filter lets only a toggle that turns on pass. The placeholder is then
            // recomputed for the newly active tab, and the view model is told that the tab
            // changed.
            _characterListToggle
            .OnValueChangedAsObservable()
            .Where(isOn => isOn)
            .Subscribe(_ =>
            {
                UpdateNotingText();
                viewModel.ChangeToggle();
            })
            .AddTo(this);

            _specialListToggle
            .OnValueChangedAsObservable()
            .Where(isOn => isOn)
            .Subscribe(_ =>
            {
                UpdateNotingText();
                viewModel.ChangeToggle();
            })
            .AddTo(this);

            // SetSelectData runs for every value on SelectData, including null, which clears the
            // preview.
            UpdateSlideList(viewModel);
            viewModel.SelectData
                .Subscribe(SetSelectData)
                .AddTo(this);
            
            SetPopup(viewModel);
        }

        /// <summary>
        /// ポップアップの出力
        /// </summary>
        /// <param name="viewModel">ユーザーアイコン変更ページのビューモデル</param>
        private void SetPopup(IUserIconChangeViewModel viewModel)
        {
            // ユーザー情報更新処理完了のポップアップの出力
            viewModel.ShowPopup
                .Subscribe(_ =>
                {
                    // Each ShowPopup value opens the common popup. The chosen selectType is
                    // ignored, and any answer closes this popup through the
                    // UserIconChangeTransition, passed with true.
                    PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID)
                    .Subscribe(selectType =>
                    {
                        var transition = PopupController.Instance.GetTransition<UserIconChangeTransition>();
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition,true);
                    })
                    .AddTo(this);
                })
                .AddTo(this);
        }

        /// <summary>
        /// タブ分けされたスライドリストの描画
        /// </summary>
        /// <param name="viewModel">ユーザーアイコン変更ページのビューモデル</param>
        private void UpdateSlideList(IUserIconChangeViewModel viewModel)
        {
            // キャラクター情報
            viewModel.CharacterListData
                .Subscribe(characterData =>
                {
                    // The placeholder follows the list of the active tab.
                    _characterCount = characterData.UserImageDataList.Count;
                    // The count is stored before the empty check, so an empty list still shows the
                    // placeholder while its tab is active. For example, with the character tab on
                    // and 0 items, the count is 0 and the text shows.
                    UpdateNotingText();
                    // An empty character list skips binding, so the tab's new-icon mark is not
                    // refreshed either.
                    if (characterData.UserImageDataList.Count == 0)
                    {
                        return;
                    }
                    // スライドリストの作成
                    _characterList.Instance.GetComponent<SlideListUserIconView>().Bind(characterData);

                    // 新規取得アイコン一つでもあるかどうか
                    var isNotice = System.Linq.Enumerable.Any(characterData.UserImageDataList,x => x.IsNew);
                    // The mark shows when at least one item has IsNew. With none, LoadNoticeIcon
                    // only hides it.
                    LoadNoticeIcon(isNotice, _characterToggleIconImage);
                })
                .AddTo(this);

            // 特殊アイコン
            viewModel.SpecialListData
                .Subscribe(specialData =>
                {
                    // An empty special list leaves the special tab's new-icon mark untouched.
                    _specialCount = specialData.UserImageDataList.Count;
                    UpdateNotingText();
                    // This mirrors the character branch: the count is stored first, and an empty
                    // list returns without binding the slide list.
                    if (specialData.UserImageDataList.Count == 0)
                    {
                        return;
                    }
                    // スライドリストの作成
                    _specialList.Instance.GetComponent<SlideListUserIconView>().Bind(specialData);

                    // 新規取得アイコン一つでもあるかどうか
                    var isNotice = System.Linq.Enumerable.Any(specialData.UserImageDataList,x => x.IsNew);
                    LoadNoticeIcon(isNotice, _specialToggleIconImage);
                })
                .AddTo(this);
        }

        /// <summary>
        /// ユーザー設定情報のセット
        /// </summary>
        /// <param name="data">ユーザーアイコンの設定情報</param>
        private void SetSelectData(IUserIconSettingViewModel data)
        {
            // ステータス情報外しておく
            _statusUpValueText.gameObject.SetActive(false);
            _statusIconImage.gameObject.SetActive(false);
            // Each call starts from a disabled button and hidden status, so values from a previous
            // selection never linger.
            _decisionButton.interactable = false;
            
            // A null selection hides the thumbnail and the selection frame and leaves the decision
            // button disabled.
            if (data == null)
            {
                _userIcon.gameObject.SetActive(false);
                _selectGameObject.SetActive(false);
                return;
            }
            // ユーザーサムネイル情報
            UserThumbnailCommonLoader
                .Load(data.UserImageID)
                .Subscribe(sprite =>
                {
                    // The frame and thumbnail appear only once the sprite loads. On a load error,
                    // only the thumbnail is hidden.
                    _selectGameObject.SetActive(true);
                    _userIcon.sprite = sprite;
                    _userIcon.gameObject.SetActive(true);
                }, ex =>
                {
                    _userIcon.gameObject.SetActive(false);
                }).AddTo(this);
            // The button is enabled as soon as the load starts, without waiting for the sprite.
            _decisionButton.interactable = true;
            
            // The text gets a value even when the method returns early below, though it stays
            // hidden in that case.
            _statusUpValueText.text = (0).ToString();
            // Either condition leaves the bonus hidden: type None with any value, or any type with
            // value 0.
            if (data.StatusType == UIEnum.CharacterStatusParameterType.None || data.StatusUpValue == 0)
            {
                // ステータス上昇タイプと値がない場合は何もしないで終了
                return;
            }

            // ステータス情報
            CommonIconLoader.LoadParameterIconImage(data.StatusType)
            .Subscribe(sprite =>
            {
                _statusIconImage.sprite = sprite;
                _statusIconImage.gameObject.SetActive(true);
            }).AddTo(this);
            // For example, StatusUpValue 12 formats to "+12". The text shows at once, while the
            // icon appears only when its sprite loads.
            _statusUpValueText.text = string.Format(STATUS_UP_VALUE_FORMAT, data.StatusUpValue);
            _statusUpValueText.gameObject.SetActive(true);

        }

        /// <summary>
        /// 表示中タブの未取得時テキストの切り替え
        /// </summary>
        private void UpdateNotingText()
        {
            // The special toggle decides which count applies; in every other case the character
            // count is used. For example, with the character tab active, _characterCount 5 and
            // _specialCount 0 give 5, so the placeholder hides.
            var count = _specialListToggle.isOn ? _specialCount : _characterCount;
            _notingText.gameObject.SetActive(count == 0);
        }

        /// <summary>
        /// タブのNewマークの取得と設置
        /// </summary>
        /// <param name="isNotice">Newマークをつけてあるか</param>
        /// <param name="iconImage">Newマークイメージ</param>
        private void LoadNoticeIcon(bool isNotice, Image iconImage)
        {
            // The mark is hidden first, so a false isNotice leaves it off and a true one shows it
            // only after the sprite loads.
            iconImage.gameObject.SetActive(false);
            if(isNotice == false) return;

            CommonIconLoader
                .LoadNoticeIconImage()
                .Subscribe(sprite =>
                {
                    iconImage.sprite = sprite;
                    iconImage.gameObject.SetActive(true);
                }).AddTo(this);
        }
     
        public override IEnumerator Open()
        {
            // The coroutine completes when the open animation has played.
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // The object is deactivated only after the close animation finishes, so the animation
            // stays visible.
            gameObject.SetActive(false);
        }
        
        /// <summary>
        ///     Start is called just before the first frame update.
        /// </summary>
        private void Start()
        {
            // ReactiveProperty hands its current value to a new subscriber, so a model bound
            // before Start is still picked up.
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
