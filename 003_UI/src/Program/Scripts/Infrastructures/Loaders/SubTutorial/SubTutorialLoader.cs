/*
 * Answers whether a sub-tutorial page is being accessed for the first time and keeps each answer
 * in a SubTutorialCache, so repeat questions skip the HTTP call. NotifyAccess reports an access
 * and then records false for the page, so later IsFirstAccess calls answer false without a
 * request.
 */
using Program.Scripts.Infrastructures.Caches.SubTutorial;
using Program.Scripts.Infrastructures.Http.SubTutorial;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.SubTutorial
{
    public class SubTutorialLoader
    {
        private readonly SubTutorialCache _cache;

        private readonly ISubTutorialHttp _http;

        public SubTutorialLoader(ISubTutorialHttp http)
        {
            _cache = new SubTutorialCache();
            _http = http;
        }

        public IObservable<bool> IsFirstAccess(SubTutorialPage page)
        {
            // A cache hit is answered through Observable.Return; otherwise Do stores the value
            // when the HTTP observable emits, so nothing is cached if it errors or never emits.
            if (_cache.HasCache(page)) return Observable.Return(_cache.Get(page));
            return _http
                .IsFirstAccess(page)
                .Do(isFirstAccess => { _cache.Add(page, isFirstAccess); });
        }

        public IObservable<Unit> NotifyAccess(SubTutorialPage page)
        {
            // The cache is updated only after the HTTP call emits, so a failed notify leaves the
            // previous answer in place.
            return _http
                .NotifyAccess(page)
                .Do(_ => _cache.Add(page, false));
        }
    }
}
