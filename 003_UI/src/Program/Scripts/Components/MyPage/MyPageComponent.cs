/*
 * Reads my page data from the repository and keeps a queue of my page scenarios that are played
 * one at a time. WatchForScenarios fetches the queue on first use, then streams its current head.
 * Each NotifyScenarioPlayed drops the head and pushes the next one to all watchers, or the default
 * value when the queue runs out.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.MyPage;
using UniRx;

namespace Program.Scripts.Components.MyPage
{
    public class MyPageComponent
    {
        private static MyPageComponent _instance;
        
        private ISubject<MyPageScenario> _myPageScenarioSubject;
        
        private IEnumerable<MyPageScenario> _myPageScenarios;
        
        private readonly IMyPageRepository _repository;

        private MyPageComponent(
            IMyPageRepository repository
        )
        {
            _repository = repository;
            _myPageScenarioSubject = new Subject<MyPageScenario>();
        }
        
        public static MyPageComponent GetInstance()
        {
            if (_instance != null) {　return _instance; }    
            _instance = new MyPageComponent(MyPageRepository.GetInstance());
            return _instance;
        }
        
        public IObservable<Domains.MyData.MyPage> Get()
        {        
            return _repository.Get();
        }

        public IObservable<MyPageScenario> WatchForScenarios()
        {
            // A fetched but empty list still counts as present, so nothing is refetched and
            // watchers get the default value.
            return Observable.Return(_myPageScenarios == null)
                .SelectMany(dirty => dirty ? FetchScenarios() : Observable.ReturnUnit())
                .SelectMany(_ => _myPageScenarioSubject.StartWith(_myPageScenarios.FirstOrDefault()));
        }
        
        /// <summary>
        /// 手動でシナリオの再取得を行う
        /// </summary>
        public IObservable<Unit> RefreshScenarios()
        {
            // Replaces the cached queue without pushing to the subject, so current watchers see
            // the new head only after the next NotifyScenarioPlayed.
            return FetchScenarios();
        }

        /// <summary>
        /// シナリオ再生完了を通知する
        /// </summary>
        public void NotifyScenarioPlayed()
        {
            // Needs a fetched queue, because the list is null before the first fetch. Example:
            // with [A, B] this call emits B, and the next call emits the default value.
            _myPageScenarios = _myPageScenarios.Skip(1);
            _myPageScenarioSubject.OnNext(_myPageScenarios.FirstOrDefault());
        }
        
        private IObservable<Unit> FetchScenarios()
        {
            return _repository.GetMyPageScenarios().ToList()
                .Do(scenarios => _myPageScenarios = scenarios)
                .AsUnitObservable();
        }        
    }
}
