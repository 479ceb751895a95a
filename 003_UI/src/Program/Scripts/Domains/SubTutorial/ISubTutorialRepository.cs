/*
 * Per SubTutorialPage, asks whether this is the first access as a bool observable and records
 * access as Unit.
 */
using UniRx;
using Program.Scripts.Domains.Quest;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.SubTutorial
{
    public interface ISubTutorialRepository
    {
        IObservable<bool> IsFirstAccess(SubTutorialPage page);
        IObservable<Unit> NotifyAccess(SubTutorialPage page);
    }
}
