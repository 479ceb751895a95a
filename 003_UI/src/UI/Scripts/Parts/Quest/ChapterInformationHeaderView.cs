/*
 * Drives the chapter header: it shows the chapter number, title and mission achievement rate, and
 * lets the player switch difficulty through a fading selection panel. Bind must be called first.
 * It creates the OnDifficulityChanged subject, fills the texts, and then wires every button and
 * view-model stream through InitDifficultySelection. Difficulty changes flow one way. A panel
 * button calls SetCurrentDifficulty and SetCompPresent on the view model. The view model's
 * OnDifficulityChanged stream then updates the current-difficulty buttons and the rate text.
 * Finally the value is re-emitted on this view's own subject. AddTo ties every subscription to
 * this component, so they are disposed when it is destroyed.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Episode;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Program.Scripts;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Domains.Quest;

namespace UI.Scripts.Parts.Quest
{
    public class ChapterInformationHeaderView : MonoBehaviour
    {
        private const string DIFFICULTY_SELECTION_FADEIN = "DifficultySelection_FadeIn";
        private const string DIFFICULTY_SELECTION_FADEOUT = "DifficultySelection_FadeOut";

        [SerializeField]
        [Header("アニメーション用")]
        private Animator _animator;

        [SerializeField]
        [Header("章数")]
        private Text _chapterNumberText;

        [SerializeField]
        [Header("章タイトル")]
        private Text _titleText;

        [SerializeField]
        [Header("現在の難易度（EASY）")]
        private Button _currentDifficultyEasyButton;

        [SerializeField]
        [Header("現在の難易度（NORMAL）")]
        private Button _currentDifficultyNormalButton;

        [SerializeField]
        [Header("現在の難易度（HARD）")]
        private Button _currentDifficultyHardButton;

        [SerializeField]
        [Header("グレーアウト用")]
        private GrayOuter _grayOuter;

        [SerializeField]
        [Header("難易度選択グループ")]
        private CanvasGroup _difficultySelectionGroupNode;

        [SerializeField]
        [Header("難易度選択（EASY）")]
        private Button _difficultySelectionEasyButton;

        [SerializeField]
        [Header("難易度選択（NORMAL）")]
        private Button _difficultySelectionNormalButton;

        [SerializeField]
        [Header("難易度選択（HARD）")]
        private Button _difficultySelectionHardButton;

        [SerializeField]
        [Header("ミッション達成度")]
        private Text _achievementRateText;

        [SerializeField]
        [Header("報酬ボタン")]
        private Button _rewardButton;

        /// <summary>
        /// Re-emits each difficulty reported by the view model, after this view has refreshed its
        /// buttons and rate text; it is null until Bind runs and is replaced by a new subject on
        /// each Bind.
        /// </summary>
        public UniRx.Subject<Difficulity> OnDifficulityChanged { get; private set; }

        public void Bind(Chapter chapter, Difficulity difficulty, IChapterInformationHeaderViewModel viewModel)
        {
            // Created before InitDifficultySelection runs, because the view-model subscription set
            // up there pushes into this subject.
            OnDifficulityChanged = new UniRx.Subject<Difficulity>();
            _chapterNumberText.text = viewModel.ChapterNumber.ToString();
            _titleText.text = viewModel.ChapterTitle;
            _achievementRateText.text = viewModel.AchievementRate.ToString();
            InitDifficultySelection(viewModel);
            // Re-applies the current difficulty only after all subscriptions exist, so any
            // notification it triggers reaches the handlers that set button visibility and the
            // rate text.
            viewModel.SetCurrentDifficulty(viewModel.CurrentDifficulty);
            viewModel.SetCompPresent();
        }

        private void InitDifficultySelection(IChapterInformationHeaderViewModel viewModel)
        {
            _grayOuter.SetValidSettedImageOnly(true);

            viewModel.OnDifficulityChanged.Subscribe(difficulty =>
            {
                // Only the current-difficulty button matching CurrentDifficulty stays active; all
                // three are wired to the same toggle, so whichever is shown opens or closes the
                // panel.
                _currentDifficultyEasyButton.gameObject.SetActive(viewModel.CurrentDifficulty == Difficulity.Easy);
                _currentDifficultyNormalButton.gameObject.SetActive(viewModel.CurrentDifficulty == Difficulity.Normal);
                _currentDifficultyHardButton.gameObject.SetActive(viewModel.CurrentDifficulty == Difficulity.Hard);
                _achievementRateText.text = viewModel.AchievementRate.ToString();
                OnDifficulityChanged.OnNext(difficulty);
            }).AddTo(this);


            // 開閉ボタンと難易度選択ボタンにイベント登録
            var buttonList = new List<Button> { _currentDifficultyEasyButton, _currentDifficultyNormalButton, _currentDifficultyHardButton };
            buttonList.ForEach(button => button.OnClickAsObservable().Subscribe(x =>
            {
                OnClickDifficultySelectButton(viewModel);
            }).AddTo(this));

            // The reward button is visible only while the latest CompPresent value is non-null.
            viewModel.CompPresent.Subscribe(x => _rewardButton.gameObject.SetActive(x != null)).AddTo(this);
            // Each panel button sets the difficulty on the view model, then asks it to refresh
            // CompPresent so the reward button follows the new difficulty, and then fades the
            // panel out.
            _difficultySelectionEasyButton.OnClickAsObservable().Subscribe(a =>
            {
                viewModel.SetCurrentDifficulty(Difficulity.Easy);
                viewModel.SetCompPresent();
                CloseDifficultySelection();
            }).AddTo(this);

            _difficultySelectionNormalButton.OnClickAsObservable().Subscribe(a =>
            {
                viewModel.SetCurrentDifficulty(Difficulity.Normal);
                viewModel.SetCompPresent();
                CloseDifficultySelection();
            }).AddTo(this);

            _difficultySelectionHardButton.OnClickAsObservable().Subscribe(a =>
            {
                viewModel.SetCurrentDifficulty(Difficulity.Hard);
                viewModel.SetCompPresent();
                CloseDifficultySelection();
            }).AddTo(this);
        }

        private void OnClickDifficultySelectButton(IChapterInformationHeaderViewModel viewModel)
        {
            // Acts as a toggle, using the panel's CanvasGroup alpha as its open state: any value
            // above 0, including partway through a fade, closes the panel instead of opening it.
            if (_difficultySelectionGroupNode.alpha > 0)
            {
                CloseDifficultySelection();
                return;
            }

            // Easy is always offered; Normal and Hard appear only when the view model reports them
            // open.
            _difficultySelectionEasyButton.gameObject.SetActive(true);
            _difficultySelectionNormalButton.gameObject.SetActive(viewModel.IsOpenDifficultyNomal());
            _difficultySelectionHardButton.gameObject.SetActive(viewModel.IsOpenDifficultyHard());

            _animator.Play(DIFFICULTY_SELECTION_FADEIN);
            _grayOuter.SetGrayOutMode(true);
        }

        /// <summary>
        /// Fades the panel out and lifts the gray-out; called from the toggle and after every panel
        /// choice.
        /// </summary>
        private void CloseDifficultySelection()
        {
            _animator.Play(DIFFICULTY_SELECTION_FADEOUT);
            _grayOuter.SetGrayOutMode(false);
        }

        private const int QUEST_EPISODE_POPUP_ID_21 = 21;
        private void Start()
        {
            // Each click on the reward button opens the common popup with ID 21 and closes it once
            // any of its buttons is selected, whatever type that selection reports.
            _rewardButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.ObservableCommonPopupSelectButton(QUEST_EPISODE_POPUP_ID_21).Subscribe(type =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);
            }).AddTo(this);
        }
    }
}
