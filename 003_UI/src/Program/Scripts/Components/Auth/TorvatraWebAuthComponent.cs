/*
 * Web sign-in for the TORVATRA build that needs neither a local user nor any setup, so Init ends
 * immediately. Authenticate requests a token with no credential and keeps only the first result. A
 * null token becomes an observable error. Otherwise the access-token header is set when the token
 * carries one, and State and the emitted value both come from TokenExtension.HttpCodeToAuthState.
 */
using System;
using System.Collections;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Auth;
using Program.Scripts.Domains.Auth.User;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Auth
{
    /// <summary>
    /// DMMアプリの認証を行う
    /// 認証に成功したら、Header Nameに"Access-Token"として付与できる設定を行う
    /// </summary>
    public class TorvatraWebAuthComponent : IAuthComponent
    {
        private readonly ITokenRepository _tokenRepository;

        private readonly ReactiveProperty<AuthState> _state;

        public TorvatraWebAuthComponent(ITokenRepository tokenRepository)
        {
            _tokenRepository = tokenRepository;
            _state = new ReactiveProperty<AuthState>(AuthState.NotAuthenticated);
        }

        public IReadOnlyReactiveProperty<AuthState> State => _state;
        
        public IEnumerator Init()
        {
            yield break;
        }

        public IObservable<AuthState> Authenticate()
        {
            // Nothing happens until the caller subscribes, because the header and state updates
            // sit inside Do.
            return _tokenRepository.GetToken()
                .First()
                .Do(token =>
                {
                    if (token == null)
                    {
                        throw new Exception("サーバーから正しいリクエストが返ってきていない");
                    }
                    
                    if (token.ExistsAccessToken())
                    {
                        ApiClient.SetAccessTokenToHeader(token.GetAccessTokenString());
                    }
                    _state.Value = TokenExtension.HttpCodeToAuthState(token);
                })
                .Select(TokenExtension.HttpCodeToAuthState);
        }

        public void UnAuthenticate()
        {
            _state.Value = AuthState.NotAuthenticated;
        }
    }
}
