/*
 * Quest menu on my page: click handlers for the main, special and event quests, an event button,
 * and an IsDuringEvent flag.
 */
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.Interfaces.MyPage
{
    public interface IIndexQuestViewModel
    {
        IEventButtonViewModel EventButton { get; }
        void OnClickMainQuestButton();
        void OnClickSPQuestButton();
        void OnClickEventQuestButton();
        bool IsDuringEvent { get; }
    }
}
