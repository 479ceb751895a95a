/*
 * Special quest type card: image, streams for any-quest-open and selected state, and a click
 * handler.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface ISpecialQuestTypeCardViewModel
    {
        string ResourceId { get; }
        IObservable<bool> IsOpenAnyQuest { get; }
        IObservable<bool> IsSelected { get; }
        void OnClickCard();
    }
}
