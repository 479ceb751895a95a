/*
 * Builds a quest card from a Quest, a background resource ID and a click handler; every value is
 * read once, in the constructor.
 */
using Program.Scripts.Domains.Quest;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.UIEnum;
using Object = UnityEngine.Object;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    using Quest = Program.Scripts.Domains.Quest.Quest;
    public class QuestCardViewModel : IQuestCardViewModel
    {
        public QuestCardViewModel(Quest quest, string resourceID, IButtonViewModel clickHandler)
        {
            CardType = CardType.Quest;
            Background = new ImageViewModel(resourceID);
            Title = quest.Name;
            // Stored as text, so a cost of 10 becomes "10".
            APCost = quest.ConsumeApAmount.ToString();
            Card = clickHandler;
            AchievementStars = new AchievementStarsViewModel(quest.GetAcievements());
            // The mana element comes from the recommended mana of the quest's battle.
            Mana = new ManaViewModel(quest.GetQuestBattle().RecommendedMana);
            // Both status icons use an empty resource ID. Only their visibility varies, following
            // IsCleared and IsNew at build time.
            ClearedIcon = new ImageViewModel(string.Empty, quest.IsCleared());
            NewIcon = new ImageViewModel(string.Empty, quest.IsNew());
        }

        public IImageViewModel Background { get; protected set; }
        public IImageViewModel NewIcon { get; private set; }
        public IImageViewModel ClearedIcon { get; private set; }
        public IManaViewModel Mana { get; private set; }
        public IAchievementStarsViewModel AchievementStars { get; private set; }
        public string Title { get; private set; }
        public string APCost { get; private set; }
        public IButtonViewModel Card { get; protected set; }
        public CardType CardType { get; private set; }
    }
}
