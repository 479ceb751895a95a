/*
 * Reads a TutorialModel and persists a given one; persisting emits Unit.
 */
using UniRx;
using Tutorial;

namespace Program.Scripts.Domains.Tutorial
{
    public interface ITutorialRepository
    {
        IObservable<TutorialModel> GetTutorial();
        IObservable<Unit> PersistTutorial(TutorialModel tutorialModel);
    }
}
