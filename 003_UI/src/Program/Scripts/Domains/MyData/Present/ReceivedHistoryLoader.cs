using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.ReceivedHistory;
using UniRx;

namespace Program.Scripts.Domains.MyData.Present
{
    /// <summary>
    /// Caches the claim history list after the first fetch.
    /// </summary>
    public class ReceivedHistoryLoader
    {
        private IReceivedHistoryRepository _repository;

        private List<Domains.Present.ReceivedHistory.ReceivedHistory> _cache;

        public ReceivedHistoryLoader(IReceivedHistoryRepository repository)
        {
            _repository = repository;
        }

        public IObservable<List<Domains.Present.ReceivedHistory.ReceivedHistory>> LoadReceivedHistoryList()
        {
            if (_cache != null)
            {
                return Observable.Return(_cache);
            }

            return _repository.GetList().Do(x => { _cache = x; });
        }

        public void ClearCache()
        {
            _cache = null;
        }

        /// <summary>
        /// Appends history entries for the given gifts whose IDs were claimed, stamped with the
        /// time of the claim. It needs a loaded cache, because it throws if the cache is null.
        /// </summary>
        public void UpdateReceivedHistoryCache(IPresent[] presents, List<int> receivedPresentIds)
        {
            var receivedHistories = presents.Where(p => receivedPresentIds.Any(id => id == p.ID.Value))
                .Select(p => new Domains.Present.ReceivedHistory.ReceivedHistory(p.PresentContent, 
                    System.DateTime.Now)).ToList();
            
            _cache.AddRange(receivedHistories);
        }
    }
}
