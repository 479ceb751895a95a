/*
 * Guest sign-in that uses the locally saved user's credential to get an access token; the flow
 * matches the Android guest component step for step. Authenticate returns NoRegisterdUser at once
 * when no local user exists. Otherwise it takes the first token for that credential, sets the
 * access-token header if the token has one, and maps the token to an AuthState. It stores that
 * state in State and also emits it. Init has no setup work, and UnAuthenticate resets only State.
 */
using System;
using System.Collections;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Auth;
using Program.Scripts.Domains.Auth.User;
using UniRx;

namespace Program.Scripts.Components.Auth
{
    public class IosGuestAuthComponent : IAuthComponent
    {
        private readonly ITokenRepository _tokenRepository;
        private readonly IUserRepository _userRepository;
        private readonly ReactiveProperty<AuthState> _state;

        public IosGuestAuthComponent(ITokenRepository tokenRepository, IUserRepository userRepository)
        {
            _tokenRepository = tokenRepository;
            _userRepository = userRepository;
            _state = new ReactiveProperty<AuthState>(AuthState.NotAuthenticated);
        }

        public IReadOnlyReactiveProperty<AuthState> State => _state;

        public IEnumerator Init()
        {
            yield break;
        }


        public IObservable<AuthState> Authenticate()
        {
            Domains.Auth.User.User user = _userRepository.FindFromLocal();
            
            // Setting State before returning lets subscribers of State see the registration
            // requirement even if the returned observable is ignored.
            if (user == null)
            {
                _state.Value = AuthState.NoRegisterdUser;
                return Observable.Return(AuthState.NoRegisterdUser);
            }
            
            // The side effects in Do run only after subscription, and only for the first token
            // because of First().
            return _tokenRepository.GetToken(user.GetCredential())
                .First()
                .Do(token =>
                {
                    if (token == null)
                    {
                        // A null token is turned into an observable error; State is not updated on
                        // that path.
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
