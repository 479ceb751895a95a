/*
 * Gives one lazily created, shared access point for tutorial progress, backed by a tutorial loader
 * over HTTP on the shared API client. GetTutorial fetches the current tutorial model, and
 * PersistTutorial sends a model to the loader. Both return the loader's observable unchanged.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.Tutorial;
using Program.Scripts.Infrastructures.Loaders.Tutorial;
using UniRx;
using Tutorial;

namespace Program.Scripts.Domains.Tutorial
{
    public class TutorialRepository : ITutorialRepository
    {
        static TutorialRepository _instance;
        readonly TutorialLoader _loader;

        TutorialRepository(TutorialLoader loader)
        {
            _loader = loader;
        }

        public static TutorialRepository GetInstance()
        {
            if(_instance != null)
            {
                return _instance;
            }
            _instance = new TutorialRepository(new TutorialLoader(new TutorialHttp(ApiClient.GetInstance())));
            return _instance;
        }

        public IObservable<TutorialModel> GetTutorial()
        {
            return _loader.GetTutorial();
        }

        public IObservable<Unit> PersistTutorial(TutorialModel tutorialModel)
        {
            return _loader.PersistTutorial(tutorialModel);
        }
    }
}
