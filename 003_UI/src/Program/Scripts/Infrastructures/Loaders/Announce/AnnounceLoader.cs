/*
 * Forwards each announcement request straight to the injected IAnnounceHttp. It adds no caching,
 * mapping or error handling, so results and errors reach callers unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Announce;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Infrastructures.Http.Announce;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.Announce
{
    public class AnnounceLoader
    {
        private readonly IAnnounceHttp _AnnounceHttp;

        public AnnounceLoader(IAnnounceHttp http)
        {
            this._AnnounceHttp = http;
        }

        public IObservable<InformationParameter> GetInformationParameter()
        {
            return this._AnnounceHttp.GetInformationParameter();
        }

        public IObservable<List<Domains.Announce.Announce>> GetList()
        {
            return this._AnnounceHttp.GetList();
        }

        public IObservable<AnnounceDetail> GetDetail(int announceID)
        {
            return this._AnnounceHttp.GetDetail(announceID);
        }

        /// <summary>
        /// Emits Unit rather than data, so callers only learn whether the see request finished or
        /// failed.
        /// </summary>
        public IObservable<Unit> See(int announceID)
        {
            return this._AnnounceHttp.See(announceID);
        }
    }
}
