/*
 * Single-method contract returning a UniRx observable list of Party values.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Party;

namespace Program.Scripts.Domains.Party
{
    public interface IPartyDataStore
    {
        IObservable<List<Party>> GetList();
    }
}
