/*
 * Drives the SP quest page in Unity. `Bind` builds one chapter card per view-model entry inside an
 * instantiated slide list, and wires the view model's streams. A non-null chapter selection binds
 * the quest selection group and loads a type-specific background. A load-end signal plays the
 * forward animation before ending the loading overlay. A back signal hides the quest layer and
 * rewinds the animator. `Start` sets up the point headers, the page background, the rank plate and
 * the BGM. The `_directTransitionToChapter` flag and `_categoryPlateView` are shared state read by
 * `SetSubTutorialPage`, so the category plate must exist before that method runs.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageViewModels.Arena;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Quest;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.PageViewModels.Top;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.Quest;
using UI.Scripts.PageTransitions;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UnityEngine;
using UniRx;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
    public class QuestSpQuestView : MonoBehaviour
    {
        private const string CATEGORY_PLATE_DISPLAY_TEXT = "SPクエスト";
        /// <summary>
        /// Animator state names passed to `Play`/`PlayAsync`; each must match a state in
        /// `_questPageAnimator`'s controller or the animation call finds nothing to play.
        /// </summary>
        private const string SP_QUEST_GO_FORWARD_STATE = "QuestSpQuest_GoForward";
        private const string SP_QUEST_BACK_STATE = "QuestSpQuest_Back";
        private const string SP_QUEST_STEP = "QuestSpQuest_Step1";
        /// <summary>
        /// BGM identifier handed to `SoundPlayer.PlayBgm` in `Start`.
        /// </summary>
        private const int BGM_ID = 2;

        [SerializeField]
        [HeaderAttribute("背景画像のNode")]
        private GameObject _backgroundNode;
        [SerializeField]
        [HeaderAttribute("SPクエストタイプ別背景画像")]
        private GameObject _typeBackgroundNode;
        [SerializeField]
        [HeaderAttribute("スライドリストのNode")]
        private GameObject _slideListPartsNode;
        [SerializeField]
        [HeaderAttribute("スライドリストのプレハブ")]
        private GameObject _slideListPrefab;
        [SerializeField]
        [HeaderAttribute("スペシャルクエストカード：タイプのプレハブ")]
        private GameObject _specialQuestTypeCardPrefab;
        /// <summary>
        /// Not serialized: created from `_slideListPrefab` in `InitChapterList`, and every chapter
        /// card is added to it.
        /// </summary>
        private SlideListAView _slideListAView;
        [SerializeField]
        [HeaderAttribute("イベントクエストボタン")]
        private EventButtonView _eventQuestButton;
        [SerializeField]
        [HeaderAttribute("メインクエストボタン")]
        private Button _transitionMainQuestButton;
        [SerializeField]
        [HeaderAttribute("スライドリスト：スペシャルクエストカード：クエストのNode")]
        private GameObject _questSelectionGroupNode;
        [SerializeField]
        [HeaderAttribute("チャットボタンのパーツ")]
        private NodeFactory _chatButtonPartsNode;
        [SerializeField]
        [HeaderAttribute("カテゴリープレート")]
        private NodeFactory _categoryPlateNode;

        [SerializeField]
        [HeaderAttribute("ページアニメーション用")]
        private Animator _questPageAnimator;
        [SerializeField]
        [HeaderAttribute("所持ポイントヘッダー：AP")]
        private NodeFactory _havePointHeaderApPartsNode;
        [SerializeField]
        [HeaderAttribute("所持ポイントヘッダー：BP")]
        private NodeFactory _havePointHeaderBpPartsNode;
        [SerializeField]
        [HeaderAttribute("所持ポイントヘッダー：ダンジョンキー")]
        private NodeFactory _havePointHeaderDungeonKeyPartsNode;
        [SerializeField]
        [HeaderAttribute("所持ポイントヘッダー：Eダンジョンキー")]
        private NodeFactory _havePointHeaderEDungeonKeyPartsNode;
        [SerializeField]
        [HeaderAttribute("所持ポイントヘッダー：ゴールド")]
        private NodeFactory _havePointHeaderGoldPartsNode;
        [SerializeField]
        [HeaderAttribute("ユーザーランクプレートView")]
        private UserRankGroupView _userRankGroupView;

        private CategoryPlateView _categoryPlateView;
        private IQuestSpQuestViewModel _viewModel;
        /// <summary>
        /// Copied from the view model in `Bind` and cleared in `BackToChapterList`; while true,
        /// `SetSubTutorialPage` binds the information button but does not auto-open the sub
        /// tutorial.
        /// </summary>
        private bool _directTransitionToChapter;

        /// <summary>
        /// Entry point that connects this view to its view model; the subscriptions are tied to
        /// this component's lifetime through `AddTo(this)`.
        /// </summary>
        public void Bind(IQuestSpQuestViewModel viewModel)
        {
            _viewModel = viewModel;
            _directTransitionToChapter = viewModel.DirectTransitionToChapter;
            // Must run before anything that calls `SetSubTutorialPage`, because that method
            // dereferences `_categoryPlateView`, which is assigned here.
            InitCategoryPlate();
            InitChapterList(viewModel);
            if (_directTransitionToChapter)
            {
                // When entering straight into a chapter, the animator jumps to the step state
                // instead of starting from the chapter list.
                _questPageAnimator.Play(SP_QUEST_STEP);
            }
            // Null selections are filtered out, so `LoadQuestList` always receives a group view
            // model.
            viewModel.ChapterSelect
                .Where(x => x != null)
                .Subscribe(LoadQuestList)
                .AddTo(this);
            viewModel.EndLoadQuest
                .Subscribe(_ =>
                {
                    // The loading overlay is ended only after the forward animation coroutine
                    // completes, so the transition stays covered until the page has moved.
                    Observable.FromCoroutine(() => _questPageAnimator.PlayAsync(SP_QUEST_GO_FORWARD_STATE))
                        .Subscribe(x => { LoadingShortTransition.EndLoading(); });
                })
                .AddTo(this);

            viewModel.BackToChapterSelect
                .Subscribe(_ =>
                {
                    BackToChapterList();
                    return ;
                })
                .AddTo(this);

            _transitionMainQuestButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickMainQuestButton();
                    return ;
                }).AddTo(this);

            _eventQuestButton.Bind(viewModel.EventButton);
        }

        private void InitChapterList(IQuestSpQuestViewModel viewModel)
        {
            // Passing false keeps the prefab's local layout relative to `_slideListPartsNode`
            // rather than its world position.
            _slideListAView = Instantiate(_slideListPrefab, _slideListPartsNode.transform, false)
                .GetComponent<SlideListAView>();
            viewModel.ChapterCardViewModelList.ForEach(MakeChapterCard);
        }

        private void MakeChapterCard(ISpecialQuestTypeCardViewModel viewModel)
        {
            // Created without a parent; `AddElement` is what places the card into the slide list.
            var cardObj = Instantiate(_specialQuestTypeCardPrefab);
            var cardView = cardObj.GetComponent<SpecialQuestTypeCardView>();
            cardView.Bind(viewModel);
            _slideListAView.AddElement(cardView.gameObject);
        }

        private void LoadQuestList(ISpecialQuestSelectionGroupViewModel viewModel)
        {
            // The selection group node already exists in the scene and is rebound on each chapter
            // selection rather than re-instantiated.
            var view = _questSelectionGroupNode.GetComponent<SpecialQuestSelectionGroupNodeView>();
            view.Bind(viewModel);
            WorldMapImageLoader.LoadSPQuestQuestBackgroundImage(viewModel.BgResourceID)
                .Subscribe(sprite =>
                {
                    _typeBackgroundNode.GetComponent<Image>().sprite = sprite;
                })
                .AddTo(this);
            // Passes the chapter type so the information button targets that chapter's sub
            // tutorial; it auto-opens unless the page was entered by direct transition.
            SetSubTutorialPage(false, viewModel.ChapterType);
        }

        private void BackToChapterList()
        {
            _questSelectionGroupNode.SetActive(false);
            _typeBackgroundNode.SetActive(false);
            _questPageAnimator.Play(SP_QUEST_BACK_STATE);
            // After returning once, later chapter selections are treated as normal navigation and
            // may auto-open their sub tutorial.
            _directTransitionToChapter = false;
            // With no chapter type, the sub tutorial reverts to the base SP quest page.
            SetSubTutorialPage(false);
        }

        private void Start()
        {
            InitHavePointHeader();
            InitBackground();
            _userRankGroupView.Bind();

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(BGM_ID, this);
        }

        private void InitBackground()
        {
            WorldMapImageLoader.LoadSPQuestBackgroundImage()
                .Subscribe(sprite =>
                {
                    _backgroundNode.GetComponent<Image>().sprite = sprite;
                    _backgroundNode.SetActive(true);
                })
                .AddTo(this);
            // `_chatButtonPartsNode.Instance` is activated together with the background setup.
            _chatButtonPartsNode.Instance.SetActive(true);
        }
        private void InitCategoryPlate()
        {
            _categoryPlateView = _categoryPlateNode.Instance.GetComponent<CategoryPlateView>();
            var viewModel = new CategoryPlateViewModel(CATEGORY_PLATE_DISPLAY_TEXT);
            _categoryPlateView.Bind(viewModel);
            SetSubTutorialPage(true);
        }

        private void SetSubTutorialPage(bool isFromIndexQuest, SpecialQuestChapterType? chapterType = null)
        {
            // Builds the enum member name by appending the chapter type to "SpQuest". A null
            // nullable appends nothing and yields the base member, while a value X yields
            // "SpQuestX". `Enum.Parse` throws if no such member exists, so every chapter type
            // needs a matching `SubTutorialPage` entry.
            var enumName = SubTutorialPage.SpQuest.ToString() + chapterType;
            var subTutorialPage = (SubTutorialPage)System.Enum.Parse(typeof(SubTutorialPage), enumName);
            var viewModel = new SubTutorialInvokerViewModel(subTutorialPage);
            _categoryPlateView.BindInformationButton(viewModel);

            // The information button is bound in every case; only the automatic display on entry
            // is skipped here.
            if (_directTransitionToChapter || isFromIndexQuest)
            {
                return;
            }
            viewModel.OnEnterPageWithSubTutorial();
        }
        private void InitHavePointHeader()
        {
            // Each header follows the same pattern: fetch the view from its factory instance,
            // build a view model around that GameObject, then bind.
            var apView = _havePointHeaderApPartsNode.Instance.GetComponent<HavePointHeaderAPView>();
            var apViewModel = new HavePointHeaderAPViewModel(apView.gameObject);
            apView.Bind(apViewModel);

            var bpView = _havePointHeaderBpPartsNode.Instance.GetComponent<HavePointHeaderBPView>();
            var bpViewModel = new HavePointHeaderBPViewModel(bpView.gameObject);
            bpView.Bind(bpViewModel);

            var dungeonKeyView = _havePointHeaderDungeonKeyPartsNode.Instance.GetComponent<HavePointHeaderDungeonKeyView>();
            var dungeonKeyViewModel = new HavePointHeaderDungeonKeyViewModel(dungeonKeyView.gameObject);
            dungeonKeyView.Bind(dungeonKeyViewModel);
            
            var eDungeonKeyView = _havePointHeaderEDungeonKeyPartsNode.Instance.GetComponent<HavePointHeaderEDungeonKeyView>();
            var eDungeonKeyViewModel = new HavePointHeaderEDungeonKeyViewModel(eDungeonKeyView.gameObject);
            eDungeonKeyView.Bind(eDungeonKeyViewModel);

            var goldView = _havePointHeaderGoldPartsNode.Instance.GetComponent<HavePointHeaderGoldView>();
            var goldViewModel = new HavePointHeaderGoldViewModel(goldView.gameObject);
            goldView.Bind(goldViewModel);
        }
    }
}
