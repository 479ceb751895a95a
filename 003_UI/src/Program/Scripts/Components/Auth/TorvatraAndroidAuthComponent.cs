/*
 * Sign-in for the native TORVATRA build, which needs no local user. Init starts
 * TORVATRA.Unity.SdkPlugin and then polls once a second until
 * TORVATRA.Unity.AndroidNativePlugin.instance can be read without an exception. Authenticate asks
 * the token repository for a token with no credential. It takes the first result and sets the
 * access-token header when one is present, then sets State and emits the matching AuthState. Init
 * is expected to finish as a coroutine before Authenticate is used.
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
    public class TorvatraAndroidAuthComponent : IAuthComponent
    {
        private readonly ITokenRepository _tokenRepository;

        private readonly ReactiveProperty<AuthState> _state;

        public TorvatraAndroidAuthComponent(ITokenRepository tokenRepository)
        {
            _tokenRepository = tokenRepository;
            _state = new ReactiveProperty<AuthState>(AuthState.NotAuthenticated);
        }

        public IReadOnlyReactiveProperty<AuthState> State => _state;
        
        public IEnumerator Init()
        {
            // DmmのSDKを初期化する
            // 本来は、バージョンチェック -> 動作要件チェック -> Initializeの順番で処理を行う
            TORVATRA.Unity.SdkPlugin.Initialize();
            yield return WaitLogin();
        }
        
        /// <summary>
        /// There is no retry limit: if reading the instance keeps throwing, the loop runs every
        /// second forever.
        /// </summary>
        private IEnumerator WaitLogin()
        {
            while (true)
            {
                // Each attempt waits a second first, so even an immediately ready plugin costs one
                // second.
                yield return new WaitForSeconds(1f);
                
                try
                {
                    Debug.Log("try...");
                    Debug.Log(TORVATRA.Unity.AndroidNativePlugin.instance);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    // An exception means the plugin is not ready yet; it is logged and the loop
                    // tries again.
                    continue;
                }

                break;
            }
        }

        public IObservable<AuthState> Authenticate()
        {
            // GetToken is called with no user credential; a null first token turns into an
            // observable error and leaves State unchanged.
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
