/*
 * Lazily created singleton that forwards announcement queries to the announce repository. The
 * first read of Instance builds it around AnnounceRepository.GetInstance(), and later reads reuse
 * that same object. Each method passes its arguments through and returns the repository's
 * observable unchanged. Nothing is cached or transformed here.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Announce;
using UniRx;

namespace Program.Scripts.Components.Announce
{
    public class AnnounceComponent
    {
        private static AnnounceComponent _instance;
        private readonly IAnnounceRepository _repository;

        private AnnounceComponent(IAnnounceRepository repository)
        {
            _repository = repository;
        }

        public static AnnounceComponent Instance
        {
            get
            {
                // The instance is checked and created without a lock, so it relies on being first
                // touched from a single thread.
                if (_instance != null) return _instance;
                _instance = new AnnounceComponent(AnnounceRepository.GetInstance());
                return _instance;
            }
        }

        public IObservable<InformationParameter> GetInformationParameter()
        {
            return _repository.GetInformationParameter();
        }

        public IObservable<List<Domains.Announce.Announce>> GetList()
        {
            return _repository.GetList();
        }
        
        public IObservable<AnnounceDetail> GetDetail(int announceID)
        {
            return _repository.GetDetail(announceID);
        }
        
        /// <summary>
        /// Marks the announcement as seen; the result carries only completion or an error, with no
        /// data.
        /// </summary>
        public IObservable<Unit> See(int announceID)
        {
            return _repository.See(announceID);
        }
    }
}
