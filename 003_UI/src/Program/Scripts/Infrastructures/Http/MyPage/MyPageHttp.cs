/*
 * Loads the my page data through a GET and the my page scenarios through a PUT, converting the
 * protobuf replies into values for callers.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Infrastructures.Factories.MyPage;
using Program.Scripts.Components.Communication;
using ProtoBuf;
using UniRx;
using App.Models;

namespace Program.Scripts.Infrastructures.Http.MyPage
{
    public class MyPageHttp : IMyPageHttp
    {
        const string API_LIST = "/mypage/open";
        const string SCENARIO_ENDPOINT = "/mypage_scenario/open";
        readonly IApiClient _client;

        public MyPageHttp(IApiClient apriClient)
        {
            _client = apriClient;
        }

        public IObservable<Domains.MyData.MyPage> Get()
        {
            return _client.Get(API_LIST).Select(this.MakeMyPage);
        }
        
        public IObservable<App.Models.MypageScenario> GetMyPageScenarios()
        {
            return _client.Put(SCENARIO_ENDPOINT)
            .SelectMany(_ => _.ToObservable())
            .Cast<IExtensible, HavingMypageScenarioResult>()
            .Where(model => model.isExist)
            .Select(model => model.mypageScenario); 
        }

        private Domains.MyData.MyPage MakeMyPage(List<IExtensible> protobufs)
        {
            // Only the first message is converted; an empty reply makes First throw
            // InvalidOperationException.
            return protobufs.Cast<Mypage>().Select(MyPageFactory.Make).First();
        }
    }
}
