/*
 * Fetches announcements through IApiClient and turns the protobuf responses into domain objects.
 * Each request returns an observable that takes only the first converted response. The first
 * protobuf in that response is cast to the expected message type and handed to AnnounceFactory or
 * AnnounceDetailFactory. See posts a seen mark and signals only completion.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Announce;
using ProtoBuf;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Http.Announce
{
    public class AnnounceHttp : IAnnounceHttp
    {
        IApiClient _apiClient;

        const string ANNOUNCE_INDEX_END_POINT = "/announce";
        const string ANNOUNCE_LIST_END_POINT = "/announce/list";
        /// <summary>
        /// The {0} placeholders are filled by string.Format with the announcement ID; for example,
        /// 42 gives "/announce/42".
        /// </summary>
        const string ANNOUNCE_DETAIL_END_POINT = "/announce/{0}";
        const string API_ANNOUNCE_SEE = "/announce/{0}/see";

        public AnnounceHttp(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public IObservable<InformationParameter> GetInformationParameter()
        {
            return _apiClient.Get(ANNOUNCE_INDEX_END_POINT).Select((List<IExtensible> protobufs) =>
                MakeByAnnounceProtobufs(protobufs)).First();
        }

        public IObservable<List<Domains.Announce.Announce>> GetList()
        {
            return _apiClient.Get(ANNOUNCE_LIST_END_POINT).Select((List<IExtensible> protobufs) =>
                MakeByAnnounceListProtobufs(protobufs)).First();
        }

        public IObservable<Domains.Announce.AnnounceDetail> GetDetail(int announceID)
        {
            return _apiClient.Get(string.Format(ANNOUNCE_DETAIL_END_POINT, announceID)).Select((List<IExtensible> protobufs) =>
                MakeByAnnounceDetailProtobufs(protobufs)).First();
        }

        public IObservable<Unit> See(int announceID)
        {   
            // The post's response content is discarded, and only Unit.Default is emitted.
            return _apiClient.Post(string.Format(API_ANNOUNCE_SEE, announceID)).Select(_ => Unit.Default).First();
        }

        InformationParameter MakeByAnnounceProtobufs(IList<IExtensible> protobufs)
        {
            // An empty response yields null rather than throwing, so subscribers receive null.
            if (protobufs.Count < 1) return null;
            // Only the first message is used. If it is not an Announce, the cast throws an
            // InvalidCastException, which reaches the observable's error path.
            App.Models.Announce response = (App.Models.Announce)protobufs[0];
            return AnnounceFactory.Make(response);
        }

        List<Domains.Announce.Announce> MakeByAnnounceListProtobufs(IList<IExtensible> protobufs)
        {
            // The same empty-to-null rule applies to the announcement list.
            if (protobufs.Count < 1) return null;
            AnnounceList response = (AnnounceList)protobufs[0];
            return AnnounceFactory.Make(response);
        }

        Domains.Announce.AnnounceDetail MakeByAnnounceDetailProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count < 1) return null;
            // The first message must be an AnnounceDetail for the cast to succeed.
            App.Models.AnnounceDetail response = (App.Models.AnnounceDetail)protobufs[0];
            return AnnounceDetailFactory.Make(response);
        }
    }
}
