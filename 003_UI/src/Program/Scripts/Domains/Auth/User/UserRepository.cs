/*
 * Creates users on the server and keeps their credential on the device. CreateByParameter posts a
 * protobuf UserCreateParameter to /users. CreateTorvatraByParameter form-posts password, name and
 * text_id to the torvatra users URL. Both map the first reply through UserFactory and complete
 * after one value. Persist and FindFromLocal store and reload the Credential in a file named
 * "credential" under Application.persistentDataPath.
 */
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Utils;
using ProtoBuf;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Domains.Auth.User
{
    public class UserRepository : IUserRepository
    {
        private const string USER_CREATE_END_POINT = "/users";
        private const string TORVATRA_USER_CREATE_END_POINT = "/users/torvatra";
        private readonly IApiClient _apiClient;
        private readonly UserFactory _factory;
        private const string CredentialFileName = "credential";


        public UserRepository(IApiClient client)
        {
            _apiClient = client;
            _factory = new UserFactory();
        }

        public void Persist(User user)
        {
            var credential = user.GetCredential();
            // Users without a credential are skipped, so nothing is written and any existing file
            // stays.
            if (credential == null)
            {
                return;
            }

            try
            {
                var filePath = Application.persistentDataPath + "/" + CredentialFileName;
                Helper.WriteSerializableObjectToFile(filePath, credential);
            }
            catch (System.Exception e)
            {
                // Any write failure is rethrown to the caller.
                throw e;
            }
        }

        public User FindFromLocal()
        {
            var filePath = Application.persistentDataPath + "/" + CredentialFileName;
            // Content that is not a Credential becomes null through the as cast, and the method
            // then returns null.
            var credential = Helper.ReadSerializableObjectFromFile(filePath) as Credential;
            // The rebuilt user takes its ID from the stored credential.
            return credential == null ? null : _factory.Make(credential.Id, credential);
        }

        public IObservable<User> CreateByParameter(UserCreateParameter model)
        {
            var request = new List<IExtensible> { model };
            return _apiClient
                .Post(USER_CREATE_END_POINT, request)
                .Select((List<IExtensible> protobufs) =>
                {
                    return MakeByProtobufs(protobufs);
                }).First();
        }

        private User MakeByProtobufs(IList<IExtensible> protobufs)
        {
            // The first element must be an AuthUser. An empty reply makes protobufs[0] throw,
            // unlike the null returned by TokenRepository's version.
            var model = (AuthUser)protobufs[0];
            return _factory.Make(model);
        }

        public IObservable<User> CreateTorvatraByParameter(UserCreateParameter model)
        {
            var requestUrl = Program.Scripts.Components.Communication.TellMeDomain.DomainResolver.BaseUrl +
                            TORVATRA_USER_CREATE_END_POINT;

            // The keys password, name and text_id are the form fields sent to the server.
            var param = new Dictionary<string, string>
            {
                { "password", model.password },
                { "name", model.name },
                { "text_id", model.textID },
            };

            return TORVATRA.Unity.RestApiHelper.Batch
                .PostMakeRequest(requestUrl, param)
                .Select((TORVATRA.Unity.MakeRequestResult result) =>
                {
                    return MakeByJson(result);
                })
                .First();
        }

        private User MakeByJson(TORVATRA.Unity.MakeRequestResult result)
        {
            Debug.Log($"外部サーバーが返したステータスコード: {result.rc}");

            Debug.Log($"外部サーバーが返したレスポンスヘッダー:");
            foreach (var header in result.headers)
            {
                Debug.LogFormat("\t{0}: {1}", header.Key, header.Value);
            }

            // Unlike the token path, this route also logs the response body.
            Debug.Log($"外部サーバーが返したレスポンスボディ: \n{result.body}");

            // Returns null when the body is not valid JSON, as UserFactory.Make does.
            return _factory.Make(result.body);
        }
    }
}
