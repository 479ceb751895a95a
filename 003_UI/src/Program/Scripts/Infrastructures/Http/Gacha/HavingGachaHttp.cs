/*
 * Fetches gacha categories and posts gacha draws through the injected IApiClient, converting
 * protobuf replies with GachaFactory and ReceivedGachaResultFactory. Both calls keep only the
 * first reply and then complete.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Gacha;
using Program.Scripts.Domains.GachaCategory;
using Program.Scripts.Infrastructures.Factories.Gacha;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Gacha
{
    public class HavingGachaHttp : IHavingGachaHttp
    {
        private const string API_GACHA_LIST = "/gacha/";
        private const string API_BUY_GACHA = "/gacha/draw/{0}";

        private readonly IApiClient _client;

        public HavingGachaHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<GachaCategory>> GetGachaList()
        {
            return _client.Get(API_GACHA_LIST)
                .Select(MakeGachaCategoryByProtobufs)
                .First();
        }

        private List<GachaCategory> MakeGachaCategoryByProtobufs(IList<IExtensible> protobufs)
        {
            // An empty reply gives an empty list. Otherwise every element must be an
            // App.Models.GachaCategory.
            if (protobufs.Count < 1) return new List<GachaCategory>();

            return protobufs
                .Cast<App.Models.GachaCategory>()
                .Select(GachaFactory.Make)
                .ToList();
        }

        public IObservable<ReceivedGachaResult> BuyGacha(int gachaID)
        {
            // The gacha ID is placed in the path, so 7 posts to /gacha/draw/7, and no request body
            // is sent.
            return _client.Post(string.Format(API_BUY_GACHA, gachaID))
                .Select(MakeReceivedGachaResultByProtobufs)
                .First();
        }

        private ReceivedGachaResult MakeReceivedGachaResultByProtobufs(List<IExtensible> protobufs)
        {
            // Unlike the list call, there is no empty check here. First throws when the reply
            // holds no GachaResult, and any further results are ignored.
            return protobufs
                .Cast<App.Models.GachaResult>()
                .Select(ReceivedGachaResultFactory.Make)
                .First();
        }
    }
}
