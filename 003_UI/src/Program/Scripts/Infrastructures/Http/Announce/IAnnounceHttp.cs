/*
 * Announce calls: information parameters, the list, one detail by int ID, and See, which emits
 * Unit for that ID.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Announce;

namespace Program.Scripts.Infrastructures.Http.Announce
{
    public interface IAnnounceHttp
    {
        IObservable<Domains.Announce.InformationParameter> GetInformationParameter();

        IObservable<List<Domains.Announce.Announce>> GetList();

        IObservable<AnnounceDetail> GetDetail(int announceID);

        IObservable<Unit> See(int announceID);
    }
}
