/*
 * Presents one chapter as a submenu card with reactive open and selected flags, and emits that
 * chapter on OnClick when the card is tapped.
 */
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Quest;
using UniRx;

namespace UI.Scripts.PageViewModels.Quest
{
    /// <summary>
    /// サブメニューのカード
    /// </summary>
    public class SpecialQuestTypeCardViewModel: ISpecialQuestTypeCardViewModel
    {
        public SpecialQuestTypeCardViewModel(ListableChapter chapter)
        {
            _chapter = chapter;
            // The open state is read only once here; later changes arrive only through
            // ChangeOpenState.
            _isOpenAnyQuest.Value = chapter.HasQuestOpen;
        }
        
        public string ResourceId => _chapter.CardResourceId;
        public IObservable<bool> IsOpenAnyQuest => _isOpenAnyQuest;
        public IObservable<bool> IsSelected => _isSelected;

        private readonly ListableChapter _chapter;

        private readonly ReactiveProperty<bool> _isOpenAnyQuest = new ReactiveProperty<bool>(false);
        private readonly ReactiveProperty<bool> _isSelected = new ReactiveProperty<bool>(false);

        public void OnClickCard()
        {
            // The chapter is pushed to every OnClick subscriber, so the listener learns which card
            // was tapped without tracking the cards itself.
            _onClick.OnNext(_chapter);
        }
        
        public IObservable<ListableChapter> OnClick => _onClick;
        
        public void ChangeOpenState(bool hasOpen)
        {
            _isOpenAnyQuest.Value = hasOpen;
        }

        public void ChageSelect(ID selectId)
        {
            // A card counts as selected only when the ID values match, so calling this on every
            // card with the same ID leaves just one card selected.
            _isSelected.Value = selectId.Value == _chapter.ID.Value;
        }

        private readonly Subject<ListableChapter> _onClick = new Subject<ListableChapter>();
    }
}
