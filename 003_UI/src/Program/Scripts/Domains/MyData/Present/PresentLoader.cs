/*
 * Caches the present list fetched from a repository so that repeated reads can skip the request.
 * Either load method fills the cache, ClearCache empties it, and claimed gifts are removed from
 * it. Summon tickets are never cached.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.ReceivedHistory;
using UniRx;

namespace Program.Scripts.Domains.MyData.Present
{
    public class PresentLoader
    {
        private IPresentRepository _repository;

        private List<Domains.Present.Present> _cache;
        public PresentLoader(IPresentRepository repository) {
            _repository = repository;
        }

        public IObservable<List<Domains.Present.Present>> LoadPresentList()
        {
            if (_cache != null)
            {
                // Returns the cached list object itself, so changes a caller makes to it show up
                // on later reads.
                return Observable.Return(_cache);
            }
            else
            {
                return _repository.GetList()
		            .Do(x => 
		            { 
			            _cache = x;
		            });
            }
        }
        
        public IObservable<List<Domains.Present.Present>> LoadPresentListNoCache()
        {
	        return _repository.GetList()
		        .Do(x => 
		        { 
			        _cache = x;
		        });
        }

        public IObservable<List<SummonTicket.SummonTicket>> LoadSummonTicketList()
        {
	        return _repository.GetSummmonTicketList();
        }

        public void ClearCache()
        {
            _cache = null;
        }

        public void UpdatePresentCache(List<int> receivedPresentIds)
        {
            // Needs a loaded cache, because Where on null throws. It keeps presents whose ID is
            // not received: IDs [1, 2, 3] with received [2] gives [1, 3]. A new list replaces the
            // cache, so lists handed out earlier still hold the old entries.
            _cache = _cache.Where(p => receivedPresentIds.All(id => id != p.ID.Value)).ToList();
        }
    }
}
