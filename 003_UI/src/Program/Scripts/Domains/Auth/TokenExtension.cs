/*
 * Maps a Token to an AuthState. A null token or HTTP 503 gives ServiceUnAvailable. HTTP 200 gives
 * Authenticated only when an access token is present, and NoRegisterdUser otherwise. Every other
 * status gives NotAuthenticated.
 */
using Program.Scripts.Components.Auth;
using System.Net;

namespace Program.Scripts.Domains.Auth
{
    public static class TokenExtension
    {
        public static AuthState HttpCodeToAuthState(this Token token)
        {
            if (token == null)
            {
                return AuthState.ServiceUnAvailable;
            }

            switch (token.HttpStatusCode)
            {
                case HttpStatusCode.ServiceUnavailable:
                    return AuthState.ServiceUnAvailable;
                case HttpStatusCode.OK:
                    // HTTPステータス200なのにアクセストークンがnullで返ってくることがあるので、その場合のパターン
                    return token.ExistsAccessToken() ? AuthState.Authenticated : AuthState.NoRegisterdUser;
                default:
                    // For example, a 401 or 500 response lands here as NotAuthenticated.
                    return AuthState.NotAuthenticated;
            }
        }
    }
}
