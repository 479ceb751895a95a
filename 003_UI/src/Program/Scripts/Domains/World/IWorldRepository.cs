/*
 * Single call returning a UniRx observable list of world ID values.
 */
using UniRx;
using System.Collections.Generic;

namespace Program.Scripts.Domains.World
{
    public interface IWorldRepository
    {
        IObservable<List<ID>> GetListableWorldID();
    }
}
