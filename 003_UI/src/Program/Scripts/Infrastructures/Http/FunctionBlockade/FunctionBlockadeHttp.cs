/*
 * Fetches function blockade settings from the /service endpoint as JSON text and converts the
 * first reply into a FunctionBlockadeInfo.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Infrastructures.Factories.FunctionBlockade;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.FunctionBlockade
{
    public class FunctionBlockadeHttp : IFunctionBlockadeHttp
    {
        private const string FUNCTION_BLOCKADE_GACHA_END_POINT = "/service";

        private readonly IApiClient _apiClient;

        public FunctionBlockadeHttp(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public IObservable<FunctionBlockadeInfo> GetFunctionBlockadeList()
        {
            return _apiClient.GetJson(FUNCTION_BLOCKADE_GACHA_END_POINT)
                .Select(MakeFunctionBlockadeByJson)
                .First();
        }

        private FunctionBlockadeInfo MakeFunctionBlockadeByJson(string jsonString)
        {
            // All parsing of the JSON text happens in FunctionBlockadeFactory.Make; this method
            // only forwards the string.
            return FunctionBlockadeFactory.Make(jsonString);
        }
    }
}
