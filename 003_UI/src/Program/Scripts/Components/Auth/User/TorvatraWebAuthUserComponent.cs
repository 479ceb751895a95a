/*
 * Registers a web-type user. It first fetches a text ID for the chosen name from
 * InspectionComponent, then creates the user through CreateTorvatraByParameter with a random
 * password. On success, the password is attached, the user is persisted and User is set. Unlike
 * the guest components, IsRegistered asks GameUserRepository.FindMyself and maps its result to a
 * non-null check, so the answer depends on that repository's lookup rather than on local storage.
 */
using App.Models;
using Program.Scripts.Components.Inspection;
using Program.Scripts.Domains.Auth.User;
using Program.Scripts.Domains.GameUser;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Auth.User
{
    public class TorvatraWebAuthUserComponent : IAuthUserComponent
    {
        private readonly GameUserRepository _gameUserRepository;
        private readonly IUserRepository _userRepository;

        public TorvatraWebAuthUserComponent(GameUserRepository gameUserRepository, IUserRepository userRepository)
        {
            _gameUserRepository = gameUserRepository;
            _userRepository = userRepository;
        }

        public Domains.Auth.User.User User { get; private set; }

        public IObservable<bool> IsRegistered()
        {
            // Emits true for each non-null user that FindMyself emits, and false for null.
            return _gameUserRepository.FindMyself().Select(user => user != null);
        }

        public System.Collections.IEnumerator RegisterUser(string name)
        {
            // Empty until the GetTextID callback assigns it; the next yield waits for that
            // callback.
            var textID = string.Empty;
            yield return InspectionComponent.GetTextID(name, false)
                .StartAsCoroutine(result =>
                {
                    UnityEngine.Debug.unityLogger.Log($"GetTextID success:{result}");
                    textID = result;
                }, ex =>
                {
                    UnityEngine.Debug.unityLogger.Log("GetTextID error");
                    // Logs, then rethrows, so user creation is not attempted after a failed text
                    // ID lookup.
                    throw ex;
                });

            var password = Password.GenerateRandom();
            var parameter = new UserCreateParameter() 
            {
                name = name, password = password.ToString(), type = TypeExt.DisplayName(Domains.Auth.User.Type.TORVATRAWeb), textID = textID,
            };
            yield return _userRepository.CreateTorvatraByParameter(parameter).StartAsCoroutine(user =>
            {
                UnityEngine.Debug.unityLogger.Log("CreateByParameter success");
                user.SetCredential(password);
                _userRepository.Persist(user);
                this.User = user;
            }, ex =>
            {
                UnityEngine.Debug.unityLogger.Log($"CreateByParameter error:{ex.Message}");
                // Logs the message and rethrows, so the caller's coroutine sees the failure.
                throw ex;
            });
        }
    }
}
