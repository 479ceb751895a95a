/*
 * Editor sign-in with two modes chosen by ConfigProvider.SandBoxLogin.ShouldTORVATRALogin. With
 * the flag off, it behaves like the guest flow: it needs a locally saved user and exchanges that
 * user's credential for a token. With the flag on, Init first starts TORVATRA.Unity.SdkPlugin and
 * waits until its login info can be read. Authenticate then requests a token with no credential.
 * Init must be run to the end as a coroutine before Authenticate when the flag is on. In both
 * modes the first token is taken, the access-token header is set, and State is updated before the
 * mapped state is emitted.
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
    /// Editor用の認証コンポーネント
    /// DMMログインを行うかどうかは設定で切り替えられる
    /// </summary>
    public class EditorAuthComponent : IAuthComponent
    {
        /// <summary>
        /// Editor login that switches between the local guest credential and the sandbox login,
        /// depending on ShouldTORVATRALogin.
        /// </summary>
        private readonly ITokenRepository _tokenRepository;
        private readonly IUserRepository _userRepository;

        private readonly ReactiveProperty<AuthState> _state;

        public EditorAuthComponent(ITokenRepository tokenRepository, IUserRepository userRepository)
        {
            _tokenRepository = tokenRepository;
            _userRepository = userRepository;
            _state = new ReactiveProperty<AuthState>(AuthState.NotAuthenticated);
        }

        public IReadOnlyReactiveProperty<AuthState> State => _state;

        public IEnumerator Init()
        {
            // With sandbox login off there is nothing to start, so the coroutine ends at once.
            if (!ConfigProvider.SandBoxLogin.ShouldTORVATRALogin) yield break;
            
            TORVATRA.Unity.SdkPlugin.Initialize();
            yield return WaitLogin();
        }

        /// <summary>
        /// Polls once a second and stops at the first read of loginInfo that does not throw. There
        /// is no limit on attempts, so Init can wait forever.
        /// </summary>
        private IEnumerator WaitLogin()
        {
            while (true)
            {
                // The wait comes before the first attempt, so Init always takes at least one
                // second.
                yield return new WaitForSeconds(1f);

                try
                {
                    Debug.Log(TORVATRA.Unity.SdkPlugin.loginInfo);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    // A failed read is logged and retried on the next tick.
                    continue;
                }
                break;
            }
        }


        public IObservable<AuthState> Authenticate()
        {
            if (!ConfigProvider.SandBoxLogin.ShouldTORVATRALogin)
            {
                Domains.Auth.User.User user = _userRepository.FindFromLocal();
            
                if (user == null)
                {
                    _state.Value = AuthState.NoRegisterdUser;
                    return Observable.Return(AuthState.NoRegisterdUser);
                }
            
                return _tokenRepository.GetToken(user.GetCredential())
                    .First()
                    .Do(token =>
                    {
                        if (token == null)
                        {
                            // As in the guest components, a null token surfaces as an error on the
                            // observable and leaves State unchanged.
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
            else
            {
                // In this branch a null token raises no error: the header is skipped and the null
                // token is still mapped to set State and the emitted value. When a token is
                // present, the header is set without checking ExistsAccessToken.
                return _tokenRepository.GetToken()
                    .First()
                    .Do(token =>
                    {
                        if (token != null)
                        {
                            ApiClient.SetAccessTokenToHeader(token.GetAccessTokenString());
                        }
                        _state.Value = TokenExtension.HttpCodeToAuthState(token);
                    })
                    .Select(TokenExtension.HttpCodeToAuthState);
            }
        }
        

        public void UnAuthenticate()
        {
            _state.Value = AuthState.NotAuthenticated;
        }
    }
}
