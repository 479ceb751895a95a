/*
 * Passes data-link requests to IDataLinkHttp unchanged: reading or creating this account's link,
 * and checking or performing a link with an id and password.
 */
using Program.Scripts.Domains.DataLink;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Infrastructures.Http.DataLink;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.DataLink
{
    public class DataLinkLoader
    {
        private readonly IDataLinkHttp _http;

        public DataLinkLoader(IDataLinkHttp http)
        {
            this._http = http;
        }

        public IObservable<Domains.DataLink.DataLink> GetDataLink()
        {
            return this._http.GetDataLink();
        }

        public IObservable<Domains.DataLink.DataLink> CreateDataLink()
        {
            return this._http.CreateDataLink();
        }

        /// <summary>
        /// CheckLink emits a GameUser while Link emits a DataLinkResult. Both forward the id and
        /// password exactly as given.
        /// </summary>
        public IObservable<Domains.GameUser.GameUser> CheckLink(string id, string password)
        {
            return this._http.CheckLink(id, password);
        }

        public IObservable<DataLinkResult> Link(string id, string password)
        {
            return this._http.Link(id, password);
        }
    }
}
