/*
 * Forwards data link requests (fetching or creating a link, checking credentials and linking) to a
 * repository and returns its observables unchanged.
 */
using System;
using UniRx;
using Program.Scripts.Domains.DataLink;
using Program.Scripts.Domains.GameUser;

namespace Program.Scripts.Components.DataLink
{
    public class DataLinkComponent
    {
        private static DataLinkComponent _instance;

        private readonly IDataLinkRepository _repository;

        /// <summary>
        /// The constructor is public, so callers can pass another repository; instances made this
        /// way are not the one GetInstance caches.
        /// </summary>
        public DataLinkComponent(IDataLinkRepository repository)
        {
            _repository = repository;
        }

        public static DataLinkComponent GetInstance()
        {
            if (_instance != null) return _instance;
            _instance = new DataLinkComponent(DataLinkRepository.GetInstance());
            return _instance;
        }

        public IObservable<Program.Scripts.Domains.DataLink.DataLink> GetDataLink()
        {
            return _repository.GetDataLink();
        }

        public IObservable<Program.Scripts.Domains.DataLink.DataLink> CreateDataLink()
        {
            return _repository.CreateDataLink();
        }

        /// <summary>
        /// CheckLink yields a GameUser for the ID and password, while Link yields a DataLinkResult;
        /// both pass the credentials straight to the repository.
        /// </summary>
        public IObservable<Domains.GameUser.GameUser> CheckLink(string id, string password)
        {
            return _repository.CheckLink(id, password);
        }

        public IObservable<DataLinkResult> Link(string id, string password)
        {
            return _repository.Link(id, password);
        }
    }
}
