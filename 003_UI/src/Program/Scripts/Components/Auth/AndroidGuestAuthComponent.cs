/*
 * Guest sign-in that reads a user saved on the device and trades its credential for an access
 * token. Authenticate checks local storage first. With no saved user, it sets State to
 * NoRegisterdUser and returns that value at once. Otherwise it takes the first token from the
 * token repository. It sets the API client's access-token header when the token has one, and it
 * updates State and the returned value from the same token. Init does nothing, and UnAuthenticate
 * only resets State without touching the header.
 */
using System;
using System.Collections;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Auth;
using Program.Scripts.Domains.Auth.User;
using UniRx;

namespace Program.Scripts.Components.Auth
{
    public class AndroidGuestAuthComponent : IAuthComponent
    {
        private readonly ITokenRepository _tokenRepository;
        private readonly IUserRepository _userRepository;
        private readonly ReactiveProperty<AuthState> _state;

        public AndroidGuestAuthComponent(ITokenRepository tokenRepository, IUserRepository userRepository)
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
            
            // No local user means registration is needed; the state is set right away and the
            // returned observable emits once and completes.
            if (user == null)
            {
                _state.Value = AuthState.NoRegisterdUser;
                return Observable.Return(AuthState.NoRegisterdUser);
            }
            
            // The header and state updates run inside Do, so they happen only when the caller
            // subscribes. First() keeps one token and errors if the sequence ends empty.
            return _tokenRepository.GetToken(user.GetCredential())
                .First()
                .Do(token =>
                {
                    if (token == null)
                    {
                        // A null token raises an error through the observable, and State keeps its
                        // previous value.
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
