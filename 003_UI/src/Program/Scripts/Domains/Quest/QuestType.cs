/*
 * Two quest kinds: QuestBattle is 0, the default, and Episode is 1.
 */
namespace Program.Scripts.Domains.Quest
{
    public enum QuestType
    {
        QuestBattle,
        Episode,
    }    
}
