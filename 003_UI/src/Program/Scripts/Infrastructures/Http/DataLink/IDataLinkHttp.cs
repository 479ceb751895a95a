/*
 * Gets or creates a DataLink. With id and password strings, CheckLink emits a GameUser and Link
 * emits a DataLinkResult.
 */
using UniRx;
using Program.Scripts.Domains.DataLink;
using Program.Scripts.Domains.GameUser;

namespace Program.Scripts.Infrastructures.Http.DataLink
{
    public interface IDataLinkHttp
    {
        IObservable<Domains.DataLink.DataLink> GetDataLink();
        IObservable<Domains.DataLink.DataLink> CreateDataLink();
        IObservable<Domains.GameUser.GameUser> CheckLink(string id, string password);
        IObservable<DataLinkResult> Link(string id, string password);
    }
}
