/*
 * Drives the popup where a partner character is chosen. It shows owned and maximum frame counts,
 * the current partner's artwork and details, a sortable character slide list, and buttons that
 * pass set, release, sort and close actions to the view model. Bind stores the view model in a
 * reactive property. Start waits for a non-null value, then Initialize wires every binding, each
 * disposed with this component. A change of partner data plays a fade-out, refills the partner
 * panel, then fades in and asks the view model to raise its popup. When the view model reports a
 * successful set or release, a common popup is shown, and answering it closes to the user profile
 * transition.
 */
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.UserProfile;
using UI.Scripts.PageTransitions.Profile;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.UserProfile
{
    public class PartnerCharaConfigurationView : Parts.Popup
    {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        private const string FADEIN_ANIMATION_OPEN = "FadeImage_PartnerCharaFadeIn";
        private const string FADEOUT_ANIMATION_CLOSE = "FadeImage_PartnerCharaFadeOut";
        /// <summary>
        /// Popup identifiers passed to PopupController.ObservableCommonPopupSelectButton, used by
        /// SetPopup for the release and set confirmations.
        /// </summary>
        private const int RELEASE_SUCCESS_POPUP_ID = 284;
        private const int SET_SUCCESS_POPUP_ID = 285;

        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;
        
        [SerializeField]
        [Header("閉じるボタン")]
        private Button _cancelButton;
        
        [SerializeField]
        [Header("PARTNERアイコン")]
        private Image _partnerIconImage;
        
        [SerializeField]
        [Header("パートナーが設定されていません固定テキスト")]
        private GameObject _nothingTextObject;
        
        [SerializeField]
        [Header("パートナー情報")]
        private GameObject _partnerGameObject;
        
        [SerializeField]
        [Header("パートナーキャラクター画像")]
        private Image _partnerCharacterImage;

        [SerializeField]
        [Header("キャラクタータイプアイコン")]
        private Image _typeIconImage;

        [SerializeField]
        [Header("グレード")]
        private Image _gradeImage;

        [SerializeField]
        [Header("キャラクター冠名")]
        private Text _crownNameText;

        [SerializeField]
        [Header("キャラクター名")]
        private Text _characterNameText;

        [SerializeField]
        [Header("パートナー設定ボタン")]
        private Button _partnerPreferenceButton;
        
        [SerializeField]
        [Header("所持枠数テキスト")]
        private Text _haveUnitNumberText;
        
        [SerializeField]
        [Header("最大所持枠数テキスト")]
        private Text _maxUnitNumberText;
        
        [SerializeField]
        [Header("プラスボタン")]
        private NodeFactory _plusButtonNode;

        [SerializeField]
        [Header("ソートボタン")]
        private Button _sortButton;
        
        [SerializeField]
        [Header("ソートテキスト")]
        private Text _sortNameText;
        
        [SerializeField]
        [Header("昇順・降順ボタン")]
        private Toggle _sortOrderToggle;

        [SerializeField]
        [Header("スライドリスト")]
        private NodeFactory _slideList;

        [SerializeField]
        [Header("パートナー解除ボタン")]
        private Button _partnerCancelButton;

        /// <summary>
        /// Plays the partner fade-in and fade-out clips; the open and close clips use
        /// _popupAnimation instead.
        /// </summary>
        [SerializeField]
        [Header("Animator")]
        private Animator _animator;

        /// <summary>
        /// Holding the view model in a ReactiveProperty lets Bind run before or after Start. The
        /// property hands its current value to the subscription made in Start, and every later
        /// distinct non-null value runs Initialize.
        /// </summary>
        private readonly ReactiveProperty<IPartnerCharaConfigurationViewModel> _viewModel = new ReactiveProperty<IPartnerCharaConfigurationViewModel>();
        public void Bind(IPartnerCharaConfigurationViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Wires every display and button binding for one view model. Each subscription is tied to
        /// this component's lifetime through AddTo.
        /// </summary>
        private void Initialize(IPartnerCharaConfigurationViewModel viewModel)
        {
            // 所持枠数を表示します
            viewModel.HaveUnit
                .Subscribe(x => {
                    _haveUnitNumberText.text = x.ToString();
                })
                .AddTo(this);
            
            // 最大所持枠数を見示します
            viewModel.MaxCharacterFrameCount
                .Subscribe(x => {
                    _maxUnitNumberText.text = x.ToString();
                })
                .AddTo(this);
            
            // 各ボタンのセットアップを行います
            SetButton(viewModel);

            // PARTNER情報のセットアップ
            SetPartnerView(viewModel);
            
            // キャラクター枠拡張View
            BindUnitFrameExpansionViews(viewModel);

            viewModel.CharacterThumbnailList.Subscribe(data =>
            {
                // Each emission rebuilds the slide list from the latest thumbnail data through the
                // SlideListDView on the node's instance.
                _slideList.Instance.GetComponent<SlideListDView>().UpdateCharacterList(data);
            }).AddTo(this);
            
            SetPopup(viewModel);
            
            SetSortButton(viewModel);
        }

        private void BindUnitFrameExpansionViews(IPartnerCharaConfigurationViewModel viewModel)
        {
            // キャラクター枠数
            var plusButtonView = _plusButtonNode.Instance.GetComponent<PlusButtonView>();
            plusButtonView.Bind(viewModel.PlusButtonViewModel);

            // 枠数制限
            viewModel.MaxCharacterFrameCount
                .SubscribeToText(_maxUnitNumberText)
                .AddTo(this);
        }

        // PARTNER情報のセットアップ
        private void SetPartnerView(IPartnerCharaConfigurationViewModel viewModel)
        {
            // The partner icon is loaded once, whatever the character data, and shown only after
            // its sprite arrives.
            CommonIconLoader.LoadPartnerIconImage().Subscribe(sprite => {
                _partnerIconImage.sprite = sprite;
                _partnerIconImage.gameObject.SetActive(true);
            })
            .AddTo(this);  
            
            // Null data shows the "no partner" text and skips animation. Non-null data first plays
            // the fade-out, so the previous character disappears before SetPartnerCharacterData
            // swaps in the new one.
            viewModel.CharacterData
                .Subscribe(x => {
                    _nothingTextObject.gameObject.SetActive(x == null);
                    _partnerCharacterImage.gameObject.SetActive(x != null);
                    _partnerGameObject.SetActive(x != null);
                    
                    // 未設定時にアニメーションしない
                    if (x != null)
                    {
                        Observable.FromCoroutine(() => _animator.PlayAsync(FADEOUT_ANIMATION_CLOSE))
                            .Subscribe(_ => {
                                SetPartnerCharacterData(x, viewModel);
                            })
                            .AddTo(this);
                        // The return keeps the data from being applied a second time before the
                        // fade-out ends.
                        return;
                    }
                    
                    SetPartnerCharacterData(x, viewModel);
                }).AddTo(this);
        }
        
        // 各ボタンのセットアップを行います
        private void SetButton(IPartnerCharaConfigurationViewModel viewModel)
        {
            // ボタンのセットアップを行います
            viewModel.IsSelect.Subscribe(isSelect => {
                // The set button is usable only while the view model reports a selection.
                _partnerPreferenceButton.interactable = isSelect;
            }).AddTo(this);

            viewModel.IsSetPartner
                .Subscribe(isSetPartner => {
                    // The release button is usable only while a partner is set.
                    _partnerCancelButton.interactable = isSetPartner;
                })
                .AddTo(this);
            
            // キャンセルボタンです
            _cancelButton
                .OnClickAsObservable()
                .Subscribe(_ => {
                    // Closes this popup through the shared controller rather than calling Close
                    // directly.
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);
            
            // PARTNERの解除ボタンです
            _partnerCancelButton
                .OnClickAsObservable()
                .Subscribe(x => {
                    viewModel.OnClickCancelButton();
                }).AddTo(this);
            
            // PARTNERの設定確定ボタンです
            _partnerPreferenceButton
                .OnClickAsObservable()
                .Subscribe(x => {
                    viewModel.OnClickSetButton();
                }).AddTo(this);
        }
        
        // 各ソートボタンのセットアップを行います
        private void SetSortButton(IPartnerCharaConfigurationViewModel viewModel) 
        {
            // ソートボタンの動作を設定
            _sortButton.OnClickAsObservable().Subscribe(_ => {
                viewModel.OnClickSortButton();
            })
            .AddTo(this);
            
            // ソート名を設定
            viewModel.SortName.Subscribe(name => {
                _sortNameText.text = name;
            })
            .AddTo(this);
            
            // トッグル表示
            viewModel.SortOrderToggle.First().Subscribe(sortOrder => {
                _sortOrderToggle.isOn = sortOrder.Equals(SortOrder.Ascending);
            })
            .AddTo(this);
            
            // 昇順・降順切り替え
            _sortOrderToggle
                .OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe(sortOrder => {
                    viewModel.OnClickSortOrderToggle(sortOrder);
                    // After each order change the slide list is scrolled back to the top, so the
                    // first items of the new order are visible.
                    var slideList = _slideList.Instance.GetComponent<SlideListDView>();
                    slideList.ChangeScrollMoveTop();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Fills the partner panel for one character, or shows the "no partner" state for null. The
        /// images load asynchronously, while the names are set at once, so text can appear before
        /// the artwork.
        /// </summary>
        private void SetPartnerCharacterData(ISelectPartnerDataViewModel data, IPartnerCharaConfigurationViewModel viewModel) 
        {
            if (data == null) 
            {
                _nothingTextObject.gameObject.SetActive(true);
                _partnerCharacterImage.gameObject.SetActive(false);
                return;
            }
            
            _nothingTextObject.gameObject.SetActive(false);
            // キャラクター画像を設定
            CharacterImageLoader.Load(data.ResourceID).Subscribe(sprite => {
                _partnerCharacterImage.sprite = sprite;
                // The fade-in waits until the character sprite is loaded. Only after it finishes
                // does the view model's SetPopup run, so any popup it raises follows the visible
                // artwork.
                _partnerCharacterImage.gameObject.SetActive(true);

                // フェードイン後にポップアップを開く
                Observable.FromCoroutine(() => _animator.PlayAsync(FADEIN_ANIMATION_OPEN))
                    .Subscribe(_ => {
                        viewModel.SetPopup();
                    });
            })
            .AddTo(this);
            
            // キャラクタータイプ画像を設定
            CommonIconLoader.LoadUnitTypeIconImage(data.CharacterType).Subscribe(sprite => {
                _typeIconImage.sprite = sprite;
                _typeIconImage.gameObject.SetActive(true);
            })
            .AddTo(this);
            
            // グレード画像を設定
            CommonGradeImageLoader.LoadGradeIconWithoutBG(data.Grade).Subscribe(sprite => {
                _gradeImage.sprite = sprite;
                _gradeImage.gameObject.SetActive(true);
            })
            .AddTo(this);
            
            // キャラクター名を設定
            _characterNameText.text = data.Name;

            // キャラクター冠名を設定
            _crownNameText.text = data.CrownName;
            
            // キャラクター名を表示
            _characterNameText.gameObject.SetActive(true);
            _crownNameText.gameObject.SetActive(true);
        }
        
        // ポップアップを表示する
        private void SetPopup(IPartnerCharaConfigurationViewModel viewModel)
        {
            // 解除ボタンのポップアップを表示
            viewModel.ReleaseSuccessPopup
                .Subscribe(_ => {
                    // Any button choice in the release confirmation closes this popup towards the
                    // user profile transition; the chosen selectType is not inspected.
                    PopupController.Instance.ObservableCommonPopupSelectButton(RELEASE_SUCCESS_POPUP_ID)
                        .Subscribe(selectType => {
                            var userProfileTransition = PopupController.Instance.GetTransition<UserProfileTransition>();
                            PopupController.Instance.CloseSelectStartAsCoroutine(userProfileTransition, false);
                        })
                        .AddTo(this);
                })
                .AddTo(this);
            
            // 設定ボタンのポップアップを表示
            viewModel.SetSuccessPopup
                .Subscribe(_ => {
                    // Same flow as the release case, using the set-success popup identifier.
                    PopupController.Instance.ObservableCommonPopupSelectButton(SET_SUCCESS_POPUP_ID)
                        .Subscribe(selectType => {
                            var userProfileTransition = PopupController.Instance.GetTransition<UserProfileTransition>();
                            PopupController.Instance.CloseSelectStartAsCoroutine(userProfileTransition, false);
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // After the close animation, the whole object is deactivated, unlike in Open.
            gameObject.SetActive(false);
        }

        void Start() 
        {
            // Where skips the initial null, so Initialize runs only once a view model has been
            // bound.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

    }
}
