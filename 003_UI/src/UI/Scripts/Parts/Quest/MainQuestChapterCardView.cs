/*
 * Renders a main-quest chapter card from an IMainQuestChapterCardViewModel: background image,
 * chapter number and title, per-difficulty clear and complete icons, New and Clear badges, and a
 * clickable card. Bind only stores the view model in a ReactiveProperty. Start subscribes to that
 * property, filtering out nulls, and Initialize does the real work once a model is present.
 * Initialize starts several independent icon loads. Each load sets its sprite and its visibility
 * together when it emits, so icons appear in whatever order their loads finish. A click plays a
 * common sound and then forwards to the view model's OnClickCard. All subscriptions are tied to
 * this component with AddTo.
 */
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Quest
{
    /// <summary>
    /// メインクエスト：章
    /// </summary>
    public class MainQuestChapterCardView : MonoBehaviour
    {
        /// <summary>
        /// Places the chapter number alone, with no prefix or padding; changing it changes the
        /// number text on every card.
        /// </summary>
        private const string CHAPTER_NUMBER_TEXT_FORMAT = "{0}";

        /// <summary>
        /// Resource IDs passed to LoadQuestCommonIconImage; the complete ID is shared by all three
        /// difficulty stars, while each difficulty's clear icon has its own ID.
        /// </summary>
        private const string COMPLETE_ICON_IMAGE_RESOURCE_ID = "Othe0033";
        private const string CLEAR_ICON_EASY_IMAGE_RESOURCE_ID = "Othe0034";
        private const string CLEAR_ICON_NORMAL_IMAGE_RESOURCE_ID = "Othe0035";
        private const string CLEAR_ICON_HARD_IMAGE_RESOURCE_ID = "Othe0036";

        [SerializeField]
        [Header("メインクエストカード：章：背景画像")]
        private Image _background;

        [SerializeField]
        [Header("メインクエストカード：章テキスト")]
        private Text _chapterNumberText;

        [SerializeField]
        [Header("メインクエストカード：章タイトルテキスト")]
        private Text _chapterTitleText;

        [SerializeField]
        [Header("難易度クリアアイコン：EASY画像")]
        private Image _clearEasyIconImage;

        [SerializeField]
        [Header("難易度コンプアイコン：EASY画像")]
        private Image _completeEasyIconImage;
        
        [SerializeField]
        [Header("Easyコンプ星画像")]
        private Image _difficulityComplelteIconEasy;

        [SerializeField]
        [Header("難易度クリアアイコン：NORMAL画像")]
        private Image _clearNormalIconImage;

        [SerializeField]
        [Header("難易度コンプアイコン：NORMAL画像")]
        private Image _completeNormalIconImage;

        [SerializeField]
        [Header("Normalコンプ星画像")]
        private Image _difficulityComplelteIconNormal;

        [SerializeField]
        [Header("難易度クリアアイコン：HARD画像")]
        private Image _clearHardIconImage;

        [SerializeField]
        [Header("難易度コンプアイコン：HARD画像")]
        private Image _completeHardIconImage;

        [SerializeField]
        [Header("Hardコンプ星画像")]
        private Image _difficulityComplelteIconHard;

        [SerializeField]
        [Header("Newアイコン")]
        private Image _newIconImage;

        [SerializeField]
        [Header("Clearアイコン")]
        private Image _clearIconImage;

        [SerializeField]
        [Header("章カードボタン")]
        private Button _chapterCardButton;

        /// <summary>
        /// Holds the bound view model; a ReactiveProperty hands its current value to new
        /// subscribers, so Initialize runs whether Bind is called before or after Start.
        /// </summary>
        private readonly ReactiveProperty<IMainQuestChapterCardViewModel> _viewModel = new ReactiveProperty<IMainQuestChapterCardViewModel>();

        private void Start()
        {
            // Skips the initial null; a later Bind with a different model runs Initialize again,
            // adding another set of load and click subscriptions.
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }

        public void Bind(IMainQuestChapterCardViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(IMainQuestChapterCardViewModel viewModel)
        {
            // SubscribeToImage applies the background sprite when the chapter card image finishes
            // loading.
            WorldMapImageLoader.LoadChapterCardImage(viewModel.ResourceId).SubscribeToImage(_background).AddTo(this);
            _chapterNumberText.text = string.Format(CHAPTER_NUMBER_TEXT_FORMAT, viewModel.ChapterNumber);
            _chapterTitleText.text = viewModel.ChapterTitle;

            InitDifficultyCompleteIconImage(viewModel);
            InitDifficultyClearIconImage(viewModel);
            LoadIcon(viewModel);

            // Plays the common sound before handing the click to the view model.
            _chapterCardButton.OnClickAsObservable().Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.SpecialSE17);
                viewModel.OnClickCard();
            }).AddTo(this);
        }

        private void InitDifficultyCompleteIconImage(IMainQuestChapterCardViewModel viewModel)
        {
            // Each star gets its sprite and visibility together inside the load callback, so its
            // active state stays unchanged until that load emits. The Show flags are read at that
            // moment rather than when Initialize runs.
            CommonIconLoader.LoadQuestCommonIconImage(COMPLETE_ICON_IMAGE_RESOURCE_ID).Subscribe(sprite =>
            {
                _difficulityComplelteIconEasy.sprite = sprite;
                _difficulityComplelteIconEasy.gameObject.SetActive(viewModel.ShowEasyComplete);
            }).AddTo(this);
            CommonIconLoader.LoadQuestCommonIconImage(COMPLETE_ICON_IMAGE_RESOURCE_ID).Subscribe(sprite =>
            {
                _difficulityComplelteIconNormal.sprite = sprite;
                _difficulityComplelteIconNormal.gameObject.SetActive(viewModel.ShowNormalComplete);
            }).AddTo(this);
            CommonIconLoader.LoadQuestCommonIconImage(COMPLETE_ICON_IMAGE_RESOURCE_ID).Subscribe(sprite =>
            {
                _difficulityComplelteIconHard.sprite = sprite;
                _difficulityComplelteIconHard.gameObject.SetActive(viewModel.ShowHardComplete);
            }).AddTo(this);
        }

        private void InitDifficultyClearIconImage(IMainQuestChapterCardViewModel viewModel)
        {
            // Same pattern as the complete stars, but each difficulty loads its own clear icon and
            // reads its own Show…Cleared flag.
            CommonIconLoader.LoadQuestCommonIconImage(CLEAR_ICON_EASY_IMAGE_RESOURCE_ID).Subscribe(sprite =>
            {
                _clearEasyIconImage.sprite = sprite;
                _clearEasyIconImage.gameObject.SetActive(viewModel.ShowEasyCleared);
            }).AddTo(this);
            CommonIconLoader.LoadQuestCommonIconImage(CLEAR_ICON_NORMAL_IMAGE_RESOURCE_ID).Subscribe(sprite =>
            {
                _clearNormalIconImage.sprite = sprite;
                _clearNormalIconImage.gameObject.SetActive(viewModel.ShowNormalCleared);
            }).AddTo(this);
            CommonIconLoader.LoadQuestCommonIconImage(CLEAR_ICON_HARD_IMAGE_RESOURCE_ID).Subscribe(sprite =>
            {
                _clearHardIconImage.sprite = sprite;
                _clearHardIconImage.gameObject.SetActive(viewModel.ShowHardCleared);
            }).AddTo(this);
        }

        private void LoadIcon(IMainQuestChapterCardViewModel viewModel)
        {
            // The New and Clear badges follow the same pattern: sprite first, then visibility from
            // the view model's ShowNew or ShowCleared flag.
            CommonIconLoader.LoadNewIconImage().Subscribe(sprite =>
            {
                _newIconImage.sprite = sprite;
                _newIconImage.gameObject.SetActive(viewModel.ShowNew);
            }).AddTo(this);
            CommonIconLoader.LoadClearIconImage().Subscribe(sprite =>
            {
                _clearIconImage.sprite = sprite;
                _clearIconImage.gameObject.SetActive(viewModel.ShowCleared);
            }).AddTo(this);
        }
    }
}
