/*
 * Builds Token objects either from already-known values or from a JSON response body, and keeps
 * the HTTP status alongside the token. Callers such as TokenExtension read the status and
 * ExistsAccessToken to decide the auth state. A body that fails to parse yields null rather than a
 * Token.
 */
using System;
using System.Net;
using SimpleJSON;
using UnityEngine;

namespace Program.Scripts.Domains.Auth
{
    public class Token
    {
        private AccessToken _accessToken;
        private ExpireIn _expireIn;
        public HttpStatusCode HttpStatusCode { get; private set; }

        public Token(AccessToken accessToken, ExpireIn expireIn, HttpStatusCode httpStatusCode)
        {
            _accessToken = accessToken;
            _expireIn = expireIn;
            HttpStatusCode = httpStatusCode;
        }

        public static Token Make(string accessToken, int expireIn, HttpStatusCode httpStatusCode)
        {
            return new Token(new AccessToken(accessToken), new ExpireIn(expireIn), httpStatusCode);
        }

        public static Token Make(string json, HttpStatusCode httpStatusCode)
        {
            JSONNode model;

            try
            {
                model = JSON.Parse(json);
            }
            catch (Exception e)
            {
                // The error is written to the console and swallowed; the caller gets null, which
                // HttpCodeToAuthState maps to ServiceUnAvailable.
                Console.WriteLine(e);
                return null;
            }

            // When access_token is JSON null, the token still keeps the status code but has a null
            // access token and expiry 0. ExistsAccessToken is then false.
            if (model["access_token"].IsNull)
            {
                return new Token(new AccessToken(null), new ExpireIn(0), httpStatusCode);
            }

            // expire_in is read with AsInt; its value is stored in ExpireIn.
            return new Token(new AccessToken(model["access_token"].Value), new ExpireIn(model["expire_in"].AsInt), httpStatusCode);
        }

        public string GetAccessTokenString()
        {
            return _accessToken.GetValue();
        }

        public bool ExistsAccessToken()
        {
            // Negation of AccessToken.IsEmpty, so null, empty, "null" and "Null" all give false.
            return !_accessToken.IsEmpty();
        }
    }
}
