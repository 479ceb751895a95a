/*
 * Shows a word library popup made of an index of toggles, a slide list of entries, and a detail
 * panel with a name, a description, an optional image and voice buttons. Bind feeds a reactive
 * property that Start watches. Initialize then binds the slide list, renders each WordData the
 * model emits, and keeps the index toggles and the slide list in step in both directions. Index
 * toggles start non-interactable and are enabled as the slide list reports types that have
 * content. Close waits for the animation and then disposes the stored view model.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Library;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Library
{
    public class WordLibraryView : Parts.Popup
    {
        private readonly ReactiveProperty<IWordLibraryViewModel> _viewModel = new ReactiveProperty<IWordLibraryViewModel>();

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        /// <summary>
        /// Colour passed to the popup controller's filter when this popup initializes: white at 25%
        /// alpha.
        /// </summary>
        private static readonly Color POPUP_FILTER_COLOR = new Color(1f, 1f, 1f, 0.25f);

        private SlideListWordLibraryView _slideListView;

        [SerializeField]
        [Header("アニメーション")]
        private Animator
            _popupAnimation;

        [SerializeField]
        [Header("閉じるボタン")]
        private Button
            _closeButton;

        [SerializeField]
        [Header("トグルタイプとトグルのマップ")]
        private ToggleMap
            _toggleMap;

        [SerializeField]
        [Header("項目画像")]
        private Image
            _libraryPointImage;

        [SerializeField]
        [Header("スライドリスト")]
        private NodeFactory _slideListWordLibraryNode;

        [SerializeField]
        [Header("項目名テキスト")]
        private Text
            _nameText;

        [SerializeField]
        [Header("項目説明テキスト")]
        private Text
            _descriptionText;

        [SerializeField]
        [Header("ボイスボタンリスト")]
        private NodeFactory[]
            _voiceButtonList;

        [SerializeField]
        [Header("ボイスボタンレイアウトグループ")]
        private HorizontalLayoutGroup
            _voiceButtonLayoutGroup;

        [SerializeField]
        [Header("画像なし版項目名テキスト")]
        private Text
            _noImageNameText;

        [SerializeField]
        [Header("画像なし版項目説明テキスト")]
        private Text
            _noImageDescriptionText;

        [SerializeField]
        [Header("画像あり版テキストグループ")]
        private GameObject
            _imageTextGroup;

        [SerializeField]
        [Header("画像なし版テキストグループ")]
        private GameObject
            _noImageTextGroup;

        /// <summary>
        /// Static, so one pending image load is shared by every instance. UpdataWordData disposes
        /// it before starting another load, so an older load cannot replace the newer word's
        /// sprite.
        /// </summary>
        static System.IDisposable _imageLoadRequest;

        public void Bind(IWordLibraryViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(IWordLibraryViewModel viewModel)
        {
            // The slide list view comes from the factory's instance and is bound to the model's
            // own slide list data.
            _slideListView = _slideListWordLibraryNode.Instance.GetComponent<SlideListWordLibraryView>();
            _slideListView.Bind(viewModel.SlideListWord);

            _wordLibraryViewModel = viewModel;

            viewModel.
                WordData.
                Subscribe(UpdataWordData).
                AddTo(this);

            // When the slide list reports its current index type, that toggle is switched on, but
            // only if it is interactable, so index entries without content are never selected.
            // GetValue throws if the type has no pair.
            _slideListView.GetNowToggle().
            Where(x => _toggleMap.GetValue(x).IsInteractable()).
            Subscribe(nowToggle => _toggleMap.GetValue(nowToggle).isOn = true).
            AddTo(this);

            SetToggleSubscribe();

            _slideListView.GetNodeWithContent.
                Where(x => true).
                Subscribe(
                    x =>
                    {
                        // Enables the index toggle for each type that the slide list reports as
                        // having content; First throws if no pair matches the type.
                        _toggleMap.TogglePairs.First(tp => tp.Type == x).Toggle.interactable = true;
                    }
                ).
                AddTo(this);

            PopupController.Instance.ChangeFilterColor(POPUP_FILTER_COLOR);
        }

        /// <summary>
        /// インデックスのトグルが変化したときに呼ばれるようにサブスクライブさせる
        /// </summary>
        private void SetToggleSubscribe()
        {
            // Zip pairs the n-th turn-on with the n-th pointer click on the same toggle.
            // First().Repeat() resubscribes after every match, which drops anything left
            // unmatched. The click sound and the scroll run only when both events have happened.
            foreach (var pair in _toggleMap.TogglePairs)
            {
                var pair1 = pair;
                pair.Toggle.
                    OnValueChangedAsObservable().
                    Where(isOn => isOn).
                    Zip(pair.Toggle.OnPointerClickAsObservable(), (b, data) => Unit.Default).
                    First().
                    Repeat().
                    Subscribe(_ =>
                    {
                        SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                        _slideListView.MoveToTargetToggles(pair1.Type);
                    }).
                    AddTo(this);

                // Every toggle starts disabled; the GetNodeWithContent subscription in Initialize
                // enables them.
                pair.Toggle.interactable = false;
            }
        }

        /// <summary>
        /// 各項目画面を更新する(画像も含む)
        /// </summary>
        /// <param name="viewModel"></param>
        private void UpdataWordData(IWordDataViewModel viewModel)
        {
            // Both text sets are filled on every call, so switching between the image and no-image
            // groups always shows the current word.
            SwitchTextGroupDisplay(viewModel.DescrptionImageID != string.Empty);

            _nameText.text = viewModel.NameText;
            _descriptionText.text = viewModel.DescriptionText;

            _noImageNameText.text = viewModel.NameText;
            _noImageDescriptionText.text = viewModel.DescriptionText;

            SetVoiceDate(viewModel);

            // Without an image ID no load is started, and the no-image text group is already
            // showing.
            if (viewModel.DescrptionImageID == string.Empty)
            {
                return;
            }

            if (_imageLoadRequest != null)
            {
                _imageLoadRequest.Dispose();
            }

            _imageLoadRequest = LibraryPointImageLoader.
                Load(viewModel.DescrptionImageID).
                Subscribe(sprite =>
                {
                    // When the sprite arrives it is shown and the request is cleared, so the next
                    // call has nothing to dispose.
                    _libraryPointImage.sprite = sprite;
                    _libraryPointImage.gameObject.SetActive(true);
                    _imageLoadRequest = null;
                }).
                AddTo(this);
        }

        private void SetVoiceDate(IWordDataViewModel viewModel)
        {
            // Take caps the data at the number of voice buttons, so extra entries are ignored, and
            // buttons beyond the data count are left untouched. Each button is shown only when its
            // voice data has a voice, and the layout group is marked for rebuild so the visible
            // buttons are spaced again.
            foreach (var pair in viewModel.VoiceDataList.Take(_voiceButtonList.Length).Select((model, i) => new { model, i }))
            {
                var npcVoicePlayButtonView = _voiceButtonList[pair.i].Instance.GetComponent<NPCVoicePlayButtonView>();
                npcVoicePlayButtonView.Bind(pair.model);

                var hasVoice = pair.model.HasVoice();
                _voiceButtonList[pair.i].gameObject.SetActive(hasVoice);
                LayoutRebuilder.MarkLayoutForRebuild(_voiceButtonLayoutGroup.GetComponent<RectTransform>());
            }
        }


        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            // Disposes the view model stored by Initialize only after the close animation has
            // played, then hides the object.
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            _wordLibraryViewModel.Dispose();
            gameObject.SetActive(false);
        }

        private IWordLibraryViewModel _wordLibraryViewModel;

        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }


        /// <summary>
        /// The close button only asks the popup controller to start closing; this class's own Close
        /// is where the view model is disposed.
        /// </summary>
        private void Start()
        {
            OnClickCloseButton().
                Subscribe(_ => { PopupController.Instance.CloseStartAsCoroutine(); }).
                AddTo(this);
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }


        /// <summary>
        /// Serializable so the index toggle list can be filled in the Inspector; each pair links
        /// one LibraryIndexType to its toggle.
        /// </summary>
        [System.Serializable]
        class ToggleMap
        {
            [System.Serializable]
            internal class TogglePair
            {
                public LibraryIndexType Type;
                public Toggle Toggle;
            }

            public List<TogglePair> TogglePairs;

            /// <summary>
            /// Returns the toggle of the first pair with the given type; LINQ First throws if no
            /// pair matches.
            /// </summary>
            public Toggle GetValue(LibraryIndexType type)
            {
                return TogglePairs.First(tp => tp.Type == type).Toggle;
            }
        }

        /// <summary>
        /// Leaves exactly one of the two text groups active.
        /// </summary>
        private void SwitchTextGroupDisplay(bool imageExist)
        {
            if (imageExist)
            {
                _imageTextGroup.SetActive(true);
                _noImageTextGroup.SetActive(false);
                return;
            }

            _imageTextGroup.SetActive(false);
            _noImageTextGroup.SetActive(true);
        }
    }
}
