/*
 * Quest card binding: Bind sets the quest and whether the card is interactable, true when omitted.
 * OnClick emits Quest values.
 */
using Program.Scripts.Domains.Quest;
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface IQuestCardViewModel
    {
        IObservable<Program.Scripts.Domains.Quest.Quest> OnClick { get; }
        void Bind(Program.Scripts.Domains.Quest.Quest quest, bool isInteractable= true);
    }
}
