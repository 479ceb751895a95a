/*
 * Contract over presents, summon tickets and received history, each delivered as a UniRx
 * observable of a list, plus void methods named for clearing or updating caches.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.ReceivedHistory;
using Program.Scripts.Domains.SummonTicket;

namespace Program.Scripts.Domains.MyData.Present
{
    public interface IPresentContext
    {
        IObservable<List<Domains.Present.Present>> GetPresentList();
        IObservable<List<Domains.Present.Present>> GetPresentListNoCache();
        IObservable<List<SummonTicket.SummonTicket>> GetSummonTicketList();
        void ClearPresentCache();
        IObservable<List<ReceivedHistory>> GetReceivedHistoryList();
        void ClearReceivedHistoryCache();
        /// <summary>
        /// Synchronous and void, unlike the getters; it takes a list of int IDs.
        /// </summary>
        void UpdatePresentAndReceivedHistoryCache(List<int> receivedIds);
    }
}
