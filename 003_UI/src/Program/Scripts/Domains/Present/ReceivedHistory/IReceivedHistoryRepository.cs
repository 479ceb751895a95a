/*
 * Single GetList call returning a UniRx observable list of ReceivedHistory entries.
 */
using UniRx;
using System.Collections.Generic;

namespace Program.Scripts.Domains.Present.ReceivedHistory
{
    public interface IReceivedHistoryRepository
    {
        IObservable<List<ReceivedHistory>> GetList();
    }
}
