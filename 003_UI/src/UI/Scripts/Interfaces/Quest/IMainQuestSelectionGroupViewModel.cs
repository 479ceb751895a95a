/*
 * Quest selection inside one chapter: the chapter and a handler for the clicked quest.
 */
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;

namespace UI.Scripts.Interfaces.Quest
{
    public interface IMainQuestSelectionGroupViewModel
    {
        Chapter Chapter { get; }
        void OnClickQuest(Program.Scripts.Domains.Quest.Quest quest);
    }
}
