/*
 * Shows a special-quest chapter header. It picks which title plate to show from the chapter ID and
 * shows the material button when the chapter allows it. It keeps the current-difficulty button in
 * step with a reactive difficulty value, and for one chapter it shows remaining challenge counts.
 * Bind must be called first, because every Init method reads the chapter it stores. Difficulty
 * picks go through the reactive property, which the owner watches through OnDifficulityChanged,
 * while the picker panel opens and closes by animator clips with the gray-out overlay toggled to
 * match.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Quest;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle.LimitCondition;
using Program.Scripts.Domains.World.Chapter;

namespace UI.Scripts.Parts.Quest
{
    public class SpecialQuestChapterInformationView : MonoBehaviour
    {
        /// <summary>
        /// 難易度選択フェードイン アニメーションクリップ再生名
        /// </summary>
        private const string DIFFICULTY_SELECTION_FADEIN = "DifficultySelection_FadeIn";
        /// <summary>
        /// 難易度選択フェードアウト アニメーションクリップ再生名
        /// </summary>
        private const string DIFFICULTY_SELECTION_FADEOUT = "DifficultySelection_FadeOut";

        /// <summary>
        /// The animator needs states with the names held by the two clip constants, since Play
        /// looks states up by name.
        /// </summary>
        [SerializeField, Header("アニメーション用")] private Animator _animator; 


        [SerializeField, Header("進化素材一覧ボタン")] Button _materialButton;
        [SerializeField, Header("現在の難易度（EASY）")] Button _currentDifficultyEasyButton;
        [SerializeField, Header("現在の難易度（NORMAL）")] Button _currentDifficultyNormalButton;
        [SerializeField, Header("現在の難易度（HARD）")] Button _currentDifficultyHardButton;
        [SerializeField, Header("グレーアウト用")] GrayOuter _grayOuter;

        [SerializeField, Header("難易度選択グループ")] CanvasGroup _difficultySelectionGroupNode;
        [SerializeField, Header("難易度選択（EASY）")] Button _difficultySelectionEasyButton;
        [SerializeField, Header("難易度選択（NORMAL）")] Button _difficultySelectionNormalButton;
        [SerializeField, Header("難易度選択（HARD）")] Button _difficultySelectionHardButton;
        
        [SerializeField, Header("SPクエストタイトルプレート：強化素材クエスト")] GameObject _titleTextBaseEnhance;
        [SerializeField, Header("SPクエストタイトルテキスト：強化素材クエスト")] Text _enhanceTtitleText;
        [SerializeField, Header("SPクエストタイトルプレート：進化素材クエスト")] GameObject _titleTextBaseEvolution;
        [SerializeField, Header("SPクエストタイトルテキスト：進化素材クエスト")] Text _evolutionTtitleText;
        [SerializeField, Header("SPクエストタイトルプレート：装備品クエスト")] GameObject _titleTextBaseEquip;
        [SerializeField, Header("SPクエストタイトルテキスト：装備品クエスト")] Text _equipTtitleText;
        [SerializeField, Header("SPクエストタイトルプレート：ゴールドクエスト")] GameObject _titleTextBaseGold;
        [SerializeField, Header("SPクエストタイトルテキスト：ゴールドクエスト")] Text _goldTtitleText;

        [SerializeField, Header("残り回数テキスト：残り挑戦可能回数")] Text _limitTimesTextCurrentEquip;
        [SerializeField, Header("残り回数テキスト：最大挑戦可能回数")] Text _limitTimesTextMaxEquip;

        Chapter _chapter = default;
        /// <summary>
        /// Holds the chosen difficulty. ReactiveProperty notifies only when the value actually
        /// changes, and each new subscriber gets the current value straight away.
        /// </summary>
        IReactiveProperty<Difficulity> _onDifficulityChange = new ReactiveProperty<Difficulity>();
        public IReadOnlyReactiveProperty<Difficulity> OnDifficulityChanged => _onDifficulityChange;

        public void Bind(Chapter chapter, Difficulity difficulity)
        {
            _chapter = chapter;
            // This is set before InitDifficultySelection subscribes, so that subscriber receives
            // the value at once and shows the matching current-difficulty button.
            _onDifficulityChange.Value = difficulity;

            // InitQuestTitle and InitLimitTimesText both read _chapter, so the assignment above
            // must come first.
            InitQuestTitle();
            _materialButton.gameObject.SetActive(_chapter.ShowMaterialPage);
            InitDifficultySelection();
            InitLimitTimesText();
            
        }
        
        /// <summary>
        /// クエスト画像読み込み
        /// </summary>
        void InitQuestTitle()
        {
            // 強化素材クエスト画像
            _titleTextBaseEnhance.gameObject.SetActive(_chapter.ID == new Program.Scripts.Domains.World.Chapter.ID(11001));
            // 進化素材クエスト画像
            _titleTextBaseEvolution.gameObject.SetActive(_chapter.ID == new Program.Scripts.Domains.World.Chapter.ID(10001));
            // 装備品制クエスト画像
            _titleTextBaseEquip.gameObject.SetActive(_chapter.ID == new Program.Scripts.Domains.World.Chapter.ID(12001));
            // ゴールドクエスト画像
            _titleTextBaseGold.gameObject.SetActive(_chapter.ID == new Program.Scripts.Domains.World.Chapter.ID(13001));

            // Every title text gets the same chapter title, but only the plate activated above is
            // visible, so the other texts never show.
            new List<Text>() { _enhanceTtitleText, _evolutionTtitleText, _equipTtitleText, _goldTtitleText }
            .ForEach(text => { text.text = _chapter.Title; });
        }


        /// <summary>
        /// 難易度選択初期化
        /// </summary>
        private void InitDifficultySelection()
        {
            _grayOuter.SetValidSettedImageOnly(true);

            // At most one of the three current-difficulty buttons is active, the one equal to the
            // new value; a value matching none of them hides all three.
            _onDifficulityChange.Subscribe(difficulty =>
            {
                _currentDifficultyEasyButton.gameObject.SetActive(difficulty == Difficulity.Easy);
                _currentDifficultyNormalButton.gameObject.SetActive(difficulty == Difficulity.Normal);
                _currentDifficultyHardButton.gameObject.SetActive(difficulty == Difficulity.Hard);
            }).AddTo(this);

            // Whichever current-difficulty button is showing acts as the toggle for the picker
            // panel.
            new List<Button>() { _currentDifficultyEasyButton, _currentDifficultyNormalButton, _currentDifficultyHardButton }
            .ForEach(button =>
            {
                button.OnClickAsObservable().Subscribe(_ => OnClickDifficultySelectButton()).AddTo(this);
            });

            // Choosing a difficulty updates the property and closes the panel. Choosing the one
            // already set closes the panel without a change notification.
            _difficultySelectionEasyButton.OnClickAsObservable().Subscribe(_ =>
            {
                _onDifficulityChange.Value = Difficulity.Easy;
                CloseDifficultySelection();
            }).AddTo(this);
            _difficultySelectionNormalButton.OnClickAsObservable().Subscribe(_ =>
            {
                _onDifficulityChange.Value = Difficulity.Normal;
                CloseDifficultySelection();
            }).AddTo(this);
            _difficultySelectionHardButton.OnClickAsObservable().Subscribe(_ =>
            {
                _onDifficulityChange.Value = Difficulity.Hard;
                CloseDifficultySelection();
            }).AddTo(this);
        }

        private static readonly Dictionary<int, Difficulity> _dropdownDifficulityDictionary = new Dictionary<int, Difficulity>()
        {
            { 0, Difficulity.Easy },
            { 1, Difficulity.Normal },
            { 2, Difficulity.Hard }
        };

        private void OnClickDifficultySelectButton()
        {
            // A group alpha above zero is taken to mean the panel is open, so a second tap on the
            // current-difficulty button closes it instead of replaying the fade-in.
            if (_difficultySelectionGroupNode.alpha > 0)
            {
                CloseDifficultySelection();
                return;
            }

            // The three choice buttons are reactivated before the fade-in so every option can be
            // picked.
            _difficultySelectionEasyButton.gameObject.SetActive(true);
            _difficultySelectionNormalButton.gameObject.SetActive(true);
            _difficultySelectionHardButton.gameObject.SetActive(true);


            _animator.Play(DIFFICULTY_SELECTION_FADEIN);
            _grayOuter.SetGrayOutMode(true);
        }

        /// <summary>
        /// Plays the fade-out and lifts the gray-out. Each difficulty choice also calls this, so
        /// picking a value always hides the panel.
        /// </summary>
        private void CloseDifficultySelection() 
        {
            _animator.Play(DIFFICULTY_SELECTION_FADEOUT);
            _grayOuter.SetGrayOutMode(false);
        }



        /// <summary>
        /// 残り挑戦可能回数を初期化
        /// </summary>
        private void InitLimitTimesText()
        {
            // 装備品クエスト以外で指定されていた場合何もしない
            if (_chapter.ID != new Program.Scripts.Domains.World.Chapter.ID(12001))
                return;

            // This is reached only for the chapter passing the ID check above. The counts come
            // from the first quest of the easy collection, and First throws if that list is empty.
            var quest = _chapter.EasyCollection.QuestList.First();

            var limitCondition = quest.GetQuestBattle().Conditions.ChallengeLimit;
            // Remaining attempts are the maximum minus the attempts used; for example, MaxCount 3
            // and CurrentCount 1 show "2" beside "3".
            _limitTimesTextCurrentEquip.text = (limitCondition.MaxCount - limitCondition.CurrentCount).ToString();
            _limitTimesTextMaxEquip.text = limitCondition.MaxCount.ToString();
        }
    }
}
