/*
 * Builds the main quest page once a view model is bound. Bind only stores the model in a
 * ReactiveProperty, and Start subscribes so that Initialize runs for each new non-null value,
 * including one bound before Start. Initialize picks the opening animation by whether the page is
 * reached from a result and maps the view model's quest-load and back streams onto animator
 * states. It also fills the chapter card slide list and binds the headers, category plate, chat
 * button, rank plate, event button and background render texture before starting the BGM.
 * Selecting a chapter binds the quest selection group and loads that chapter's background, and
 * OnDestroy disposes the property and removes the render texture.
 */
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.Utils;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Sound;
using Image = UnityEngine.UI.Image;
using UI.Scripts.PageViewModels.Quest;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.Quest;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Arena;

namespace UI.Scripts.Page
{
    public class QuestMainView : MonoBehaviour
    {
        private const string CATEGORY_PLATE_TITLE_TEXT = "メインクエスト";
        /// <summary>
        /// Animator state names played by Initialize: TRANSITION_END for a normal entry, STEP_1 for
        /// the start animation after a result, and the other two when a quest finishes loading or
        /// the view model goes back to chapter select.
        /// </summary>
        private const string TRANSITION_END = "QuestMain_Transition";
        private const string QUEST_MAIN_GO_FORWARD_1 = "QuestMain_GoForward1";
        private const string BACK_TO_CHAPTER_SELECT = "QuestMain_Back1";
        private const string STEP_1 = "QuestMain_Step1";
        private const int BGM_ID = 2;
        
        [HeaderAttribute("アニメーション用"),SerializeField]
        private Animator _questPageAnimator;
        [HeaderAttribute("ワールド背景画像"),SerializeField]
        private Image _worldMapBackgroundImage;
        [HeaderAttribute("章背景画像"),SerializeField]
        private Image _chapterBackgroundImage;
        [HeaderAttribute("カテゴリプレートのNode"),SerializeField]
        private NodeFactory _categoryPlateNode;
        [HeaderAttribute("所持ポイントヘッダー：APのNode"),SerializeField]
        private NodeFactory _havePointHeaderApPartsNode;
        [HeaderAttribute("所持ポイントヘッダー：BPのNode"),SerializeField]
        private NodeFactory _havePointHeaderBpPartsNode;
        [HeaderAttribute("所持ポイントヘッダー：ゴールドのNode"),SerializeField]
        private NodeFactory _havePointHeaderGoldPartsNode;
        [HeaderAttribute("ユーザーランクプレートView"),SerializeField]
        private UserRankGroupView _userRankGroupView;
        [HeaderAttribute("スライドリスト: 章選択のNode"),SerializeField]
        private GameObject _slideListPartsNode;
        [HeaderAttribute("スライドリスト：章カード_1W3Hのプレハブ"),SerializeField]
        private GameObject _slideListChapterCardPartsPrefab;
        [HeaderAttribute("メインクエストカード：章のプレハブ"),SerializeField]
        private GameObject _chapterCardPrefab;
        [HeaderAttribute("スライドリスト：クエスト選択のNode"),SerializeField]
        private GameObject _questSelectionGroupNode;
        [HeaderAttribute("スライドリスト：クエストカードのプレハブ"),SerializeField]
        private GameObject _slideListPrefab;
        /// <summary>
        /// Created by InitializeChapterCardList from the chapter card slide list prefab; chapter
        /// cards are added to it.
        /// </summary>
        private SlideListAView _slideListAView;
        [HeaderAttribute("ワールド背景の親ノード"),SerializeField]
        private GameObject _backgroundGroupNode;
        [HeaderAttribute("ワールド背景を描画するRenderTexture"),SerializeField]
        private RawImage _backgroundRenderTexture;
        [HeaderAttribute("戻るボタン"),SerializeField]
        private Button _backToBeforeChapterSelectionButton;
        [HeaderAttribute("スペシャルクエストボタン"),SerializeField]
        private Button _transitionSpQuestButton;
        [HeaderAttribute("イベントクエストボタン"),SerializeField]
        private EventButtonView _eventQuestButton;
        [HeaderAttribute("チャットボタンのNode"),SerializeField]
        private NodeFactory _chatButtonPartsNode;

        /// <summary>
        /// Holds the bound view model; setting it from Bind is what triggers Initialize once Start
        /// has subscribed.
        /// </summary>
        private readonly ReactiveProperty<IQuestMainViewModel> _viewModel =
            new ReactiveProperty<IQuestMainViewModel>();

        public void Bind(IQuestMainViewModel viewModel)
        {
            // Setting the same instance again does not re-run Initialize, since ReactiveProperty
            // only emits changed values.
            _viewModel.Value = viewModel;
        }

        private void Initialize(IQuestMainViewModel viewModel)
        {
            // Subscribing to ShowStartAnimation before PlayNextStory means an emission raised
            // during that call is still caught; Take(1) plays STEP_1 once.
            if (viewModel.TransitFromResult)
            {
                viewModel.ShowStartAnimation
                    .Take(1)
                    .Subscribe(_ =>
                    {
                        _questPageAnimator.Play(STEP_1);
                    })
                    .AddTo(this);
                viewModel.PlayNextStory();
            }
            else
            {
                _questPageAnimator.Play(TRANSITION_END);
            }
            InitChapterListPage(viewModel);
            viewModel.EndLoadQuest
                .Subscribe(_ => _questPageAnimator.Play(QUEST_MAIN_GO_FORWARD_1))
                .AddTo(this);
            viewModel.BackToChapterSelect
                .Subscribe(_ => _questPageAnimator.Play(BACK_TO_CHAPTER_SELECT))
                .AddTo(this);
            // Null selections are skipped, so ShowQuestList can read Chapter from the value.
            viewModel.SelectChapter
                .Where(x => x != null)
                .Subscribe(ShowQuestList)
                .AddTo(this);
            _backToBeforeChapterSelectionButton
                .OnClickAsObservable()
                .Subscribe(_ => viewModel.OnClickBackToBeforeChapterSelectionButton())
                .AddTo(this);
            _transitionSpQuestButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickSpQuestButton();
                })
                .AddTo(this);
            _eventQuestButton.Bind(viewModel.EventButton);

            InitHavePointHeader();
            InitCategoryPlate();
            _chatButtonPartsNode.Instance.SetActive(true);
            _userRankGroupView.Bind();
            // Renders the background group into a texture shown by the RawImage;
            // RemoveRenderTexture in OnDestroy undoes this.
            _backgroundRenderTexture.texture = Utils.RenderTextureNode.RenderTextureNode.SetRenderTexture(_backgroundGroupNode.transform);
            _backgroundRenderTexture.gameObject.SetActive(true);
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(BGM_ID, this);
            // Notices are shown only when returning from a result, after the rest of the page is
            // bound.
            if(!viewModel.TransitFromResult) return;
            viewModel.ShowNotices();
        }

        private void Start()
        {
            // The Where filter skips the property's initial null; because ReactiveProperty replays
            // its current value, a Bind made before Start is still handled.
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

        private void OnDestroy()
        {
            // Disposing the property completes it, which ends the subscription made in Start.
            if (_viewModel != null)
            {
                _viewModel.Dispose();
            }
            Utils.RenderTextureNode.RenderTextureNode.RemoveRenderTexture();
        }

        private void InitChapterListPage(IQuestMainViewModel viewModel)
        {
            InitWorldMapView(); 
            InitializeChapterCardList(viewModel);
        }
        
        private void InitWorldMapView()
        {
            MainQuestWorldBackgroundLoader.LoadBackground().SubscribeToImage(_worldMapBackgroundImage).AddTo(this);
        }

        private void InitializeChapterCardList(IQuestMainViewModel viewModel)
        {
            // A new slide list is instantiated under the slide list node each time Initialize
            // runs.
            _slideListAView = Instantiate(_slideListChapterCardPartsPrefab, _slideListPartsNode.transform, false)
                .GetComponent<SlideListAView>();
            viewModel.ChapterCardViewModelList
                .Subscribe(list =>
                {
                    // Each emission replaces the cards: with a list of 5 view models, the old
                    // cards are cleared and 5 new ones are added in list order.
                    _slideListAView.ClearElements();
                    list.ForEach(MakeChapterCard);
                })
                .AddTo(this);
        }

        private void MakeChapterCard(IMainQuestChapterCardViewModel viewModel)
        {
            // Created without a parent; AddElement places it in the slide list.
            var card = Instantiate(_chapterCardPrefab);
            var view = card.GetComponent<MainQuestChapterCardView>();
            view.Bind(viewModel);
            _slideListAView.AddElement(view.gameObject);
        }

        private void ShowQuestList(IMainQuestSelectionGroupViewModel mainQuestSelectionGroupViewModel)
        {
            // The quest selection group is an existing node, rebound for each chapter rather than
            // instantiated.
            var questListView = _questSelectionGroupNode.GetComponent<QuestSelectionGroupNodeView>();
            questListView.Bind(mainQuestSelectionGroupViewModel);
            SetBackgroundImage(mainQuestSelectionGroupViewModel.Chapter.QuestBgResourceID);
        }

        public void SetBackgroundImage(string resourceID)
        {
            // The loaded sprite is pushed into the chapter background image, and the subscription
            // is released when this view is destroyed.
            WorldMapImageLoader.LoadMainQuestChapterBackgroundImage(resourceID)
                .SubscribeToImage(_chapterBackgroundImage).AddTo(this);
        }

        private void InitCategoryPlate()
        {
            var categoryPlateView = _categoryPlateNode.Instance.GetComponent<CategoryPlateView>();
            var categoryPlateViewModel = new CategoryPlateViewModel(CATEGORY_PLATE_TITLE_TEXT);
            categoryPlateView.Bind(categoryPlateViewModel);
        }

        private void InitHavePointHeader()
        {
            // The AP, BP and gold headers follow the same steps: fetch the view from its node,
            // build its view model from the view's GameObject, and bind.
            var havePointHeaderAPView = _havePointHeaderApPartsNode.Instance.GetComponent<HavePointHeaderAPView>();
            var havePointHeaderAPViewModel =
                new HavePointHeaderAPViewModel(havePointHeaderAPView.gameObject);
            havePointHeaderAPView.Bind(havePointHeaderAPViewModel);

            var havePointHeaderBPView = _havePointHeaderBpPartsNode.Instance.GetComponent<HavePointHeaderBPView>();
            var havePointHeaderBPViewModel =
                new HavePointHeaderBPViewModel(havePointHeaderBPView.gameObject);
            havePointHeaderBPView.Bind(havePointHeaderBPViewModel);

            var havePointHeaderGoldView = _havePointHeaderGoldPartsNode.Instance.GetComponent<HavePointHeaderGoldView>();
            var havePointHeaderGoldViewModel =
                new HavePointHeaderGoldViewModel(havePointHeaderGoldView.gameObject);
            havePointHeaderGoldView.Bind(havePointHeaderGoldViewModel);
        }
    }
}
