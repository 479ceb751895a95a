/*
 * Builds a story card from a Quest. The quest name becomes the title and its scenario's title the
 * subtitle, with the card type set to Story and the click handler passed through.
 */
using Program.Scripts.Domains.Quest;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.UIEnum;
using Object = UnityEngine.Object;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    using Quest = Program.Scripts.Domains.Quest.Quest;
    public class StoryCardViewModel : IStoryCardViewModel
    {
        public StoryCardViewModel(Quest quest, string resourceID, IButtonViewModel clickHandler)
        {
            CardType = CardType.Story;
            Background = new ImageViewModel(resourceID);
            Title = quest.Name;
            SubTitle = quest.GetScenario().Title;
            Card = clickHandler;
            // The cleared and new markers carry an empty resource ID and are shown according to
            // IsCleared and IsNew when the card is built.
            ClearedIcon = new ImageViewModel(string.Empty, quest.IsCleared());
            NewIcon = new ImageViewModel(string.Empty, quest.IsNew());
        }

        public IImageViewModel Background { get; private set; }
        public string Title { get; private set; }
        public string SubTitle { get; private set; }
        public IImageViewModel NewIcon { get; private set; }
        public IImageViewModel ClearedIcon { get; private set; }
        public IButtonViewModel Card { get; private set; }
        public CardType CardType { get; private set; }
    }
}
