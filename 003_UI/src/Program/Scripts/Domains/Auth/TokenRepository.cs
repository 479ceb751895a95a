/*
 * Fetches an auth token by one of two routes. One sends a protobuf AuthParameter with the user's
 * id and password through IApiClient to /auth/token. The other form-posts the platform type to the
 * torvatra token URL through RestApiHelper. Both convert the reply into a Token and store it in
 * MyData.MyData.Token as a side effect. Each takes only the first emitted value, so subscribers
 * get one Token and then completion.
 */
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.MyData;
using ProtoBuf;
using System.Collections.Generic;
using System.Net;
using Program.Scripts.Domains.Auth.User;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Domains.Auth
{
    public class TokenRepository : ITokenRepository
    {
        private IApiClient _apiClient;
        private const string AUTH_TOKEN_END_POINT = "/auth/token";
        private const string AUTH_TORVATRA_TOKEN_END_POINT = "/auth/torvatra/token";

        public TokenRepository(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        /// <inheritdoc cref="ITokenRepository.GetToken(User.Credential)"/>
        public IObservable<Token> GetToken(User.Credential credential)
        {
            // The password is sent as its raw string via Password.ToString.
            var authParameter = new AuthParameter {id = credential.Id.ToInt(), password = credential.Password.ToString()};
            var request = new List<IExtensible>(){ authParameter };
            return _apiClient
                .Post(AUTH_TOKEN_END_POINT, request)
                .Select((List<IExtensible> protobufs) =>
                {
                    return MakeByProtobufs(protobufs);
                }).Do((Token token) =>
                {
                    // This runs even when MakeByProtobufs returned null, so an empty reply clears
                    // the stored token.
                    MyData.MyData.Token = token;
                }).First();
        } 

        /// <inheritdoc cref="ITokenRepository.GetToken()"/>
        public IObservable<Token> GetToken()
        {
            // The URL is the resolver's base URL plus the torvatra token path.
            var requestUrl = Program.Scripts.Components.Communication.TellMeDomain.DomainResolver.BaseUrl +
                             AUTH_TORVATRA_TOKEN_END_POINT;

            var param = new Dictionary<string, string>
            {
                { "platformType", ConfigProvider.Platform.GetPlatformType().ToString() }
            };

            return TORVATRA.Unity.RestApiHelper.Batch
                .PostMakeRequest(requestUrl, param)
                .Select((TORVATRA.Unity.MakeRequestResult result) =>
                {
                    return MakeByJson(result);
                })
                .Do((Token token) =>
                {
                    MyData.MyData.Token = token;
                })
                .First();
        }

        private Token MakeByProtobufs(IList<IExtensible> protobufs)
        {
            // An empty reply gives null, which HttpCodeToAuthState treats as ServiceUnAvailable.
            if (protobufs.Count < 1)
            {
                return null;
            }
            // Only the first element is used, and it must be an App.Models.Token or the cast
            // throws.
            var model = (App.Models.Token)protobufs[0];
            // This route carries no HTTP status, so OK is assumed. The auth state then depends
            // only on whether access_token is empty.
            var statusCode = HttpStatusCode.OK;
            return Token.Make(model.access_token, model.expire_in, statusCode);
        }

        private Token MakeByJson(TORVATRA.Unity.MakeRequestResult result)
        {
            // Logs the external server's status code and each response header before parsing.
            Debug.Log($"外部サーバーが返したステータスコード: {result.rc}");

            Debug.Log($"外部サーバーが返したレスポンスヘッダー:");
            foreach (var header in result.headers)
            {
                Debug.LogFormat("\t{0}: {1}", header.Key, header.Value);
            }

            // The numeric response code is cast straight to HttpStatusCode; for example, 503
            // becomes ServiceUnavailable. The body is parsed by Token.Make.
            return Token.Make(result.body, (HttpStatusCode)result.rc);
        }
    }
}
