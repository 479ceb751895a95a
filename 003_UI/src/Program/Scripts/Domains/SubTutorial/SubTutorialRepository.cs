/*
 * Gives one lazily created, shared access point for per-page sub-tutorial state, built on an HTTP
 * loader over the shared API client. IsFirstAccess asks whether a page is being opened for the
 * first time, and NotifyAccess reports a visit. Both pass the page to the loader and return its
 * observable.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.SubTutorial;
using Program.Scripts.Infrastructures.Loaders.SubTutorial;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Domains.SubTutorial
{
    public class SubTutorialRepository : ISubTutorialRepository
    {
        static SubTutorialRepository _instance;
        readonly SubTutorialLoader _loader;

        SubTutorialRepository(SubTutorialLoader loader)
        {
            _loader = loader;
        }

        public static SubTutorialRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new SubTutorialRepository(new SubTutorialLoader(new SubTutorialHttp(ApiClient.GetInstance())));
            return _instance;
        }
        
        public IObservable<bool> IsFirstAccess(SubTutorialPage page)
        {
            return _loader.IsFirstAccess(page);
        }

        public IObservable<Unit> NotifyAccess(SubTutorialPage page)
        {
            return _loader.NotifyAccess(page);
        }
    }
}
