/*
 * Supplies the chapter header on the quest list: number, title and the achievement rate of the
 * currently chosen difficulty, plus a way to switch difficulty and announce the switch.
 * SetCompPresent looks up the completion reward for the current difficulty. If there is one, it
 * fills a common popup transition with the reward's text and a callback that binds the reward into
 * the popup's item view.
 */
using Program.Scripts.Domains.Present.PresentContent;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.Parts.Gacha;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Quest
{
    public class ChapterInformationHeaderViewModel : IChapterInformationHeaderViewModel
    {
        private const int QUEST_EPISODE_POPUP_ID_21 = 21;
        private readonly Chapter _chapter;
        /// <summary>
        /// Mutable; AchievementRate and SetCompPresent read it on each call, so they follow the
        /// last SetCurrentDifficulty.
        /// </summary>
        private Difficulity _currentDifficulty;
        private readonly ReactiveProperty<PresentContent> _compPresent = new ReactiveProperty<PresentContent>();

        public ChapterInformationHeaderViewModel(Chapter chapter, Difficulity difficulty)
        {
            _chapter = chapter;
            _currentDifficulty = difficulty;
            OnDifficulityChanged = new Subject<Difficulity>();
        }

        public int ChapterNumber => _chapter.Number;
        public string ChapterTitle => _chapter.Title;
        public int AchievementRate => _chapter.GetGroupByDifficurity(_currentDifficulty).AchievementRate;
        public Difficulity CurrentDifficulty => _currentDifficulty;
        public Subject<Difficulity> OnDifficulityChanged { get; private set; }
        public IObservable<PresentContent> CompPresent => _compPresent;

        /// <summary>
        /// The field is set before OnNext so subscribers that read CurrentDifficulty or
        /// AchievementRate see the new value.
        /// </summary>
        public void SetCurrentDifficulty(Difficulity difficulity)
        {
            _currentDifficulty = difficulity;
            OnDifficulityChanged.OnNext(difficulity);
        }

        /// <summary>
        /// A difficulty counts as open only when its collection exists and holds at least one
        /// quest; a collection that exists but is empty counts as closed.
        /// </summary>
        public bool IsOpenDifficultyNomal()
        {
            return _chapter.NormalCollection != null && _chapter.NormalCollection.QuestList.Count > 0;
        }

        public bool IsOpenDifficultyHard()
        {
            return _chapter.HardCollection != null && _chapter.HardCollection.QuestList.Count > 0;
        }

        public void SetCompPresent()
        {
            // Easy, Normal and Hard each pick their own collection's reward; any other value
            // leaves the previous reward in place.
            switch (_currentDifficulty)
            {
                case Difficulity.Easy:
                    _compPresent.Value = _chapter.EasyCollection.CompletePresent;
                    break;
                case Difficulity.Normal:
                    _compPresent.Value = _chapter.NormalCollection.CompletePresent;
                    break;
                case Difficulity.Hard:
                    _compPresent.Value = _chapter.HardCollection.CompletePresent;
                    break;
            }

            // Example: on Hard with no complete present set, the value becomes null and no popup
            // text or binding is prepared.
            if (_compPresent.Value != null)
            {
                var transition = PopupController.Instance.GetCommonPopupTransition(QUEST_EPISODE_POPUP_ID_21);
                transition.SetBodyText(
                    _chapter.Number,
                    _chapter.Title,
                    _currentDifficulty.ToDisplayName(),
                    _compPresent.Value.Name,
                    _compPresent.Value.Amount);
                SetCompPresentType(transition);
            }
        }

        private void SetCompPresentType(CommonPopupTransition transition)
        {
            var itemViewModel = new CompleteRewardItemThmbanilViewModel(_compPresent.Value.ResourceID);
            var viewModel = new PageViewModels.Shop.ItemListNodeGetViewModel(itemViewModel
                , _compPresent.Value.Name, _compPresent.Value.Amount);
            // The view models are built now, but binding to the ItemListNodeGetView happens only
            // when the popup creates its extra prefab and calls this callback.
            transition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<ItemListNodeGetView>().Bind(viewModel);
            };
        }
    }
}
