/*
 * Single access point for announcement data: GetInstance wires ApiClient into AnnounceHttp and
 * that into AnnounceLoader once, and each query or See call forwards to that loader unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http.Announce;
using Program.Scripts.Infrastructures.Loaders.Announce;
using UniRx;

namespace Program.Scripts.Domains.Announce
{
    public class AnnounceRepository : IAnnounceRepository
    {
        /// <summary>
        /// Shared instance, built on the first GetInstance call and reused afterwards.
        /// </summary>
        static AnnounceRepository _instance;
        readonly AnnounceLoader _AnnounceLoader;

        private AnnounceRepository(AnnounceLoader AnnounceLoader)
        {
            _AnnounceLoader = AnnounceLoader;
        }

        public static AnnounceRepository GetInstance()
        {
            if (_instance != null)
                return _instance;
            
            _instance = new AnnounceRepository(new AnnounceLoader(new AnnounceHttp(ApiClient.GetInstance())));

            return _instance;
        }

        public IObservable<InformationParameter> GetInformationParameter() {
            return _AnnounceLoader.GetInformationParameter();
        }

        public IObservable<List<Announce>> GetList() {
            return _AnnounceLoader.GetList();
        }

        public IObservable<AnnounceDetail> GetDetail(int announceID) {
            return _AnnounceLoader.GetDetail(announceID);
        }

        /// <summary>
        /// Passes the announcement ID to the loader's See and returns its unit stream.
        /// </summary>
        public IObservable<Unit> See(int announceID) {
            return _AnnounceLoader.See(announceID);
        }
    }
}
