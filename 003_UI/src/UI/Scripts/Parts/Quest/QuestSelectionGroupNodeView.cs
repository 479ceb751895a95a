/*
 * Builds the quest selection screen for one chapter. Bind takes the chapter from the view model
 * and picks the difficulty returned by GetUnClearDifficulity. It then fills a slide list with one
 * card per quest of that difficulty and adds a chapter header. The header's own view model reports
 * difficulty changes, and each change rebuilds only the card list while the header stays. Card
 * clicks play a common sound effect and are passed to the view model, and the back button's clicks
 * are exposed as an observable.
 */
using System;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageViewModels.Quest;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Quest
{
    public class QuestSelectionGroupNodeView : MonoBehaviour
    {
        [SerializeField]
        private GameObject _slideListPartsNode;
        [SerializeField]
        private GameObject _slideListPrefab;
        /// <summary>
        /// Instance of _slideListPrefab; null until the first Bind and replaced on every Bind and
        /// every difficulty change.
        /// </summary>
        private GameObject _slideList;

        [SerializeField]
        private GameObject _chapterInformationHeaderPartsNode;
        [SerializeField]
        private GameObject _chapterInformationHeaderPrefab;
        private GameObject _header;
        [SerializeField]
        private Button _backToChapterSelectionButton;

        [SerializeField]
        private GameObject _mainQuestBattleCardPrefab;
        [SerializeField]
        private GameObject _mainQuestStoryCardPrefab;

        private Chapter _chapter;
        private IMainQuestSelectionGroupViewModel _viewModel;

        public UniRx.IObservable<Unit> OnBackButtonClick => _backToChapterSelectionButton.OnClickAsObservable();

        public void Bind(IMainQuestSelectionGroupViewModel viewModel)
        {
            _viewModel = viewModel;
            _chapter = viewModel.Chapter;
            // Clearing the old instances first means repeated Binds leave one list and one header
            // rather than stacking copies.
            DestoryParts();

            // The list and the header both start on this same difficulty, so the header's
            // selection matches the cards shown.
            var difficulity = _chapter.GetUnClearDifficulity();
            var questCollection = _chapter.GetGroupByDifficurity(difficulity);
            InitQuestList(questCollection);
            InitChapterInformationHeader(difficulity);
        }

        /// <summary>
        /// クエスト選択グループ画面が開かれるたびに、
        /// クエスト、難易度クエストカードを破棄する
        /// </summary>
        private void DestoryParts()
        {
            if (_slideList != null) Destroy(_slideList);
            if (_header != null) Destroy(_header);
        }

        private void InitQuestList(QuestCollection questCollection)
        {
            // On the difficulty-change path, this is what removes the previous list before the new
            // one is created.
            if (_slideList != null)
            {
                Destroy(_slideList);
            }

            // クエストカードリストを生成
            _slideList = Instantiate(_slideListPrefab, _slideListPartsNode.transform, false);
            // Cards are added in QuestList order, and an empty collection gives an empty list.
            var slideList = _slideList.GetComponent<SlideListAView>();

            // 各クエストタイプに応じてオブジェクトを生成する
            foreach (var quest in questCollection.QuestList)
            {
                var card = MakeQuestCard(quest);
                slideList.AddElement(card);
            }
        }

        private GameObject MakeQuestCard(Program.Scripts.Domains.Quest.Quest quest)
        {
            GameObject questObj;
            IQuestCardViewModel questCard;
            // 各クエストタイプ毎でのクエストカード
            switch (quest.QuestType)
            {
                case QuestType.QuestBattle:
                    questObj = Instantiate(_mainQuestBattleCardPrefab);
                    questCard = questObj.GetComponent<MainQuestBattleCardView>();
                    break;
                case QuestType.Episode:
                    questObj = Instantiate(_mainQuestStoryCardPrefab);
                    questCard = questObj.GetComponent<MainQuestStoryCardView>();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            questCard.Bind(quest, true);

            // The subscription is tied to the card's GameObject, so it ends when the card is
            // destroyed with its list.
            questCard.OnClick
                .Subscribe(model =>
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    _viewModel.OnClickQuest(model);
                })
                .AddTo(questObj);

            return questObj;
        }

        private void InitChapterInformationHeader(Difficulity difficulity)
        {
            _header = Instantiate(_chapterInformationHeaderPrefab, _chapterInformationHeaderPartsNode.transform,
                false);

            var header = _header.GetComponent<ChapterInformationHeaderView>();

            var chapterInformationHeaderViewModel = new ChapterInformationHeaderViewModel(_chapter, difficulity);
            // The difficulty subscription is tied to the header, so it ends when DestoryParts
            // destroys the header on the next Bind. Each emitted difficulty re-fetches that group
            // from _chapter.
            header.Bind(_chapter, difficulity, chapterInformationHeaderViewModel);

            // 難易度が変更された際に、クエストカードリストを更新する
            chapterInformationHeaderViewModel.OnDifficulityChanged
                .Subscribe(x => { InitQuestList(_chapter.GetGroupByDifficurity(x)); })
                .AddTo(header);
        }
    }
}
