/*
 * Lists presents and summon tickets, and receives an array of IPresent, yielding one
 * ReceivePresentResult observable.
 */
using UniRx;
using System.Collections.Generic;

namespace Program.Scripts.Domains.Present
{
    public interface IPresentRepository
    {
        IObservable<List<Present>> GetList();
        IObservable<List<SummonTicket.SummonTicket>> GetSummmonTicketList();
        IObservable<ReceivePresentResult> Receive(IPresent[] presents);
    }
}
