/*
 * Get emits the MyPage domain, written in full because the enclosing namespace is also named
 * MyPage; GetMyPageScenarios emits a MypageScenario model.
 */
using System;
using App.Models;
using Program.Scripts.Domains.MyData;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.MyPage
{
    public interface IMyPageHttp
    {
        /// <summary>
        /// マイページ情報を返す
        /// </summary>
        /// <returns>マイページドメイン</returns>
        IObservable<Program.Scripts.Domains.MyData.MyPage> Get();
        
        IObservable<MypageScenario> GetMyPageScenarios();
    }
}
