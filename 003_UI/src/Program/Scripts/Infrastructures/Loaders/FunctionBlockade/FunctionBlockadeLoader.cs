/*
 * Fetches function blockade info and records each result in the static
 * MyData.FunctionBlockadeInfo. If the request fails with UnityWebRequestErrorException, the
 * factory builds a FunctionBlockadeInfo from the error's Text and emits it instead. Subscribers
 * therefore receive a value rather than that error.
 */
using Program.Scripts.Domains.FunctionBlockade;
using Program.Scripts.Exceptions;
using Program.Scripts.Infrastructures.Factories.FunctionBlockade;
using Program.Scripts.Infrastructures.Http.FunctionBlockade;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.FunctionBlockade
{
    public class FunctionBlockadeLoader
    {
        private readonly IFunctionBlockadeHttp _functionBlockadeHttp;

        public FunctionBlockadeLoader(IFunctionBlockadeHttp http)
        {
            this._functionBlockadeHttp = http;
        }

        /// <summary>
        /// 機能封鎖情報リストを取得
        /// </summary>
        /// <returns>機能封鎖情報リスト</returns>
        public IObservable<FunctionBlockadeInfo> GetFunctionBlockadeList()
        {
            return this._functionBlockadeHttp.GetFunctionBlockadeList()
                .Do(functionBlockade =>
                {
                    // Do sits before Catch, so a value built from an error response is emitted but
                    // never stored in MyData.
                    Domains.MyData.MyData.FunctionBlockadeInfo = functionBlockade;
                })
                .Catch<FunctionBlockadeInfo, UnityWebRequestErrorException>(error =>
                {
                    return Observable.Return(FunctionBlockadeFactory.Make(error.Text));
                });
        }
    }
}
