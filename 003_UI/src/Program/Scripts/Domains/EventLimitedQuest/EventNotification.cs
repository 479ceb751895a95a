/*
 * Immutable pair of notification values for a limited-quest event: whether a quest was unlocked
 * and how many key items were gifted.
 */
namespace Program.Scripts.Domains.EventLimitedQuest
{
    public class EventNotification
    {
        public EventNotification(App.Models.EventNotification model)
        {
            QuestUnlocked = model.questUnlocked;
            KeyItemGiftedAmount = model.keyItemGiftedAmount;
        }

        /// <summary>
        /// Lets callers build cleared copies without a server model.
        /// </summary>
        public EventNotification(bool questUnlocked, int keyItemGiftedAmount)
        {
            this.QuestUnlocked = questUnlocked;
            KeyItemGiftedAmount = keyItemGiftedAmount;
        }

        public bool QuestUnlocked { get; private set; }

        public int KeyItemGiftedAmount { get; private set; }
    }
}
