/*
 * Handles account data transfer: it creates or reads transfer credentials, checks an id and
 * password pair to find the user they belong to, and performs the link. Each call gets or posts
 * through IApiClient and maps the protobuf reply to a domain object. Credential replies go through
 * MakeData, the check through MakeUserData and the link through MakeDatalinkResult.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using BestHTTP.Extensions;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.DataLink;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Infrastructures.Factories.DataLink;
using Program.Scripts.Infrastructures.Factories.GameUser;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.DataLink
{
    public class DataLinkHttp : IDataLinkHttp
    {
        private const string API_LIST_CREATE_DATALINK = "/data_links/credentials/create";
        private const string API_LIST_GET_DATALINK = "/data_links/credentials/get";
        private const string API_LIST_CHECK_DATALINK = "/data_links/confirm";
        private const string API_LIST_DATALINK = "/data_links/link";

        private readonly IApiClient _client;
        
        public DataLinkHttp(IApiClient apriClient)
        {
            _client = apriClient;
        }
        
        //データ引き継ぎの情報を取得するAPI
        public IObservable<Program.Scripts.Domains.DataLink.DataLink> GetDataLink()
        {
            return _client.Get(API_LIST_GET_DATALINK)
                .Select(MakeData);
        }
        
        //引き継ぎ用の情報を作成する
        public IObservable<Program.Scripts.Domains.DataLink.DataLink> CreateDataLink()
        {
            return _client.Post(API_LIST_CREATE_DATALINK)
                .Select(MakeData);
        }

        /// <summary>
        /// An empty reply maps to null rather than throwing; otherwise the first element must be a
        /// CreateDataLinkCredentialResult, or Cast throws.
        /// </summary>
        private Program.Scripts.Domains.DataLink.DataLink MakeData(List<IExtensible> protobufs)
        {
            if (protobufs.Count == 0)
            {
                return null;
            }
            return protobufs.Cast<CreateDataLinkCredentialResult>()
                .Select(DataLinkFactory.Make)
                .First();
        }

        public IObservable<Program.Scripts.Domains.GameUser.GameUser> CheckLink(string id, string password)
        {
            // BestHTTP's ToInt32 turns the id text into an int and falls back to the given 0 when
            // it doesn't parse, so "123" is sent as 123 and "abc" as 0.
            var body = new DataLinkRequestParameter()
            {
                id = id.ToInt32(0),
                token = password
            };
            // The third argument hands Get a list of status codes, here only HTTP 412 Precondition
            // Failed.
            return _client.Get(API_LIST_CHECK_DATALINK, new List<IExtensible>() { body}, new []
                {
                    System.Net.HttpStatusCode.PreconditionFailed
                })
                .Select(MakeUserData);
        }
        
        /// <summary>
        /// FirstOrDefault yields null when the reply holds no user, so callers of CheckLink must
        /// allow a null GameUser.
        /// </summary>
        private Program.Scripts.Domains.GameUser.GameUser MakeUserData(List<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.GameUser>()
                .Select(GameUserFactory.Make).FirstOrDefault();
        }

        public IObservable<Program.Scripts.Domains.DataLink.DataLinkResult> Link(string id, string password)
        {
            var body = new DataLinkRequestParameter()
            {
                id = id.ToInt32(0),
                token = password
            };
            return _client.Post(API_LIST_DATALINK, new List<IExtensible>() { body})
                .Select(MakeDatalinkResult);
        }

        private Program.Scripts.Domains.DataLink.DataLinkResult MakeDatalinkResult(List<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.DataLinkResult>()
                .Select(DataLinkFactory.Make).FirstOrDefault();
        }
    }
}
