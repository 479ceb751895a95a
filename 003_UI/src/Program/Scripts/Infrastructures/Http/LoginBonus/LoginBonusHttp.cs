/*
 * Opens the login bonus through a POST and turns the first protobuf of the reply into a domain
 * LoginBonus, or null when the server reports none.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Infrastructures.Factories.LoginBonus;
using Program.Scripts.Components.Communication;
using ProtoBuf;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Infrastructures.Http.LoginBonus
{
    public class LoginBonusHttp : ILoginBonusHttp
    {
        const string API_LIST = "/login_bonus/open";
        readonly IApiClient _client;

        public LoginBonusHttp(IApiClient apriClient)
        {
            _client = apriClient;
        }
        
        public IObservable<Domains.LoginBonus.LoginBonus> GetLoginBonusData()
        {
            // No First is applied, so every reply the client emits is converted.
            return _client.Post(API_LIST).Select(this.MakeLoginBonus);
        }
        private Domains.LoginBonus.LoginBonus MakeLoginBonus(List<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.HavingLoginBonusResult>()
                .Select(SetLoginBonus)
                .First();
        }
        
        private Domains.LoginBonus.LoginBonus SetLoginBonus(App.Models.HavingLoginBonusResult dto)
        {
            // When isExist is false the result is null rather than an empty bonus, so subscribers
            // must check for null before use.
            if (dto.isExist)
            {
                return LoginBonusFactory.Make(dto.havingLoginBonus);
            }
            else
            {
                return null;
            }
        }
        
    }
}
