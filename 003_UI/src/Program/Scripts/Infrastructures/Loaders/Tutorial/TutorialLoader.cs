/*
 * Reads and stores tutorial state through the ITutorialHttp passed in. GetTutorial returns a
 * TutorialModel, and PersistTutorial sends one back and yields only a Unit.
 */
using Program.Scripts.Infrastructures.Http.Tutorial;
using Tutorial;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.Tutorial
{
    public class TutorialLoader
    {
        private readonly ITutorialHttp _http;

        public TutorialLoader(ITutorialHttp http)
        {
            _http = http;
        }

        public IObservable<TutorialModel> GetTutorial()
        {
            return _http.GetTutorial();
        }

        public IObservable<Unit> PersistTutorial(TutorialModel tutorialModel)
        {
            return _http.PersistTutorial(tutorialModel);
        }
    }
}
