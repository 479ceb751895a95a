/*
 * Gives gift screens one shared access point to the present list, the summon ticket list and the
 * received history. The instance is built on the first read of Instance, which wires both loaders
 * to repositories over the API client. Read methods either reuse a loader's cached list or fetch
 * again, and the update method keeps the two caches in step after gifts are claimed.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.ReceivedHistory;

namespace Program.Scripts.Domains.MyData.Present
{
    public class Context: IPresentContext
    {
        static Context _instance;
        Context(PresentLoader presentLoader,ReceivedHistoryLoader receivedHistoryLoader)
        {
            _presentLoader = presentLoader;
            _receivedHistoryLoader = receivedHistoryLoader;
        }
        public static Context Instance
        {
            get
            {
                // The constructor is private, so this lazy getter is the only way to get an
                // instance. The first read builds it, and every later read returns it.
                if (_instance == null)
                {
                    _instance = new Context(
                        new PresentLoader(
                            new PresentRepository(ApiClient.GetInstance())
                        ),
                        new ReceivedHistoryLoader(
                            new ReceivedHistoryRepository(ApiClient.GetInstance())
                        )
                    );
                }

                return _instance;
            }
        }

        PresentLoader _presentLoader;
        ReceivedHistoryLoader _receivedHistoryLoader;

        public UniRx.IObservable<System.Collections.Generic.List<Domains.Present.Present>> GetPresentList()
        {
            return _presentLoader.LoadPresentList();
        }

        /// <summary>
        /// Always goes to the repository and replaces the cached list with the result, unlike
        /// GetPresentList.
        /// </summary>
        public UniRx.IObservable<System.Collections.Generic.List<Domains.Present.Present>> GetPresentListNoCache()
        {
            return _presentLoader.LoadPresentListNoCache();
        }

        public UniRx.IObservable<System.Collections.Generic.List<SummonTicket.SummonTicket>> GetSummonTicketList()
        {
            return _presentLoader.LoadSummonTicketList();
        }

        public void ClearPresentCache()
        {
            _presentLoader.ClearCache();
        }

        public UniRx.IObservable<System.Collections.Generic.List<ReceivedHistory>> GetReceivedHistoryList()
        {
            return _receivedHistoryLoader.LoadReceivedHistoryList();
        }

        public void ClearReceivedHistoryCache()
        {
            _receivedHistoryLoader.ClearCache();
        }

        /// <summary>
        /// The present cache must already hold a list, because the loader filters that list. The
        /// history cache is emptied so that the next history read fetches again.
        /// </summary>
        public void UpdatePresentAndReceivedHistoryCache(System.Collections.Generic.List<int> receivedPresentIds)
        {
            _presentLoader.UpdatePresentCache(receivedPresentIds);
            _receivedHistoryLoader.ClearCache();
        }
    }
}
