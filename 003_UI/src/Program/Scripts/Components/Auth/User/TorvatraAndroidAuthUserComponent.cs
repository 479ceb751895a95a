/*
 * Registers users for the native TORVATRA build in two server steps that must run in order.
 * RegisterUser first passes the chosen name to InspectionComponent.GetTextID and keeps the text ID
 * it returns. Then it creates the user with a locally generated random password, the
 * AndroidTorvatra type and that text ID. On success the password is attached to the returned user,
 * the user is persisted, and User is set. IsRegistered only checks for a locally saved user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Components.Inspection;
using Program.Scripts.Domains.Auth.User;
using Program.Scripts.Domains.GameUser;
using UniRx;
using UnityEngine;
using Type = Program.Scripts.Domains.Auth.User.Type;

namespace Program.Scripts.Components.Auth.User
{
    /// <summary>
    /// TorvatraAndroidAppをビルドするのに必要なコンポーネント
    /// </summary>
    public class TORVATRAAndroidAuthUserComponent : IAuthUserComponent
    {
        private readonly IUserRepository _userRepository;
        
        /// <summary>
        /// 認証に成功した場合はnullでない値が返却される
        /// </summary>
        public Domains.Auth.User.User User { get; private set; }

        public TORVATRAAndroidAuthUserComponent(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        public IObservable<bool> IsRegistered()
        {
            Domains.Auth.User.User user = _userRepository.FindFromLocal();
            // The check is local only; no server call is made.
            return Observable.Return(null != user);
        }

        public IEnumerator RegisterUser(string name)
        {
            // The text ID starts empty and is filled only by GetTextID's success callback.
            string textID = string.Empty;
            
            // The second yield must come after this one, because the create parameter reads
            // textID, which is set only once this step has finished.
            yield return InspectionComponent.GetTextID (name, false)
                .StartAsCoroutine(
                    (result) =>
                    {
                        Debug.unityLogger.Log("GetTextID success");
                        textID = result;
                    },
                    ((ex) =>
                    {
                        Debug.unityLogger.Log("GetTextID error");
                        // A GetTextID failure is logged and rethrown from the callback, and the
                        // user is not created.
                        throw ex;
                    })
                );
            
            // The password is generated here and sent in the create request; the same object is
            // later set as the user's credential.
            Password password = Password.GenerateRandom();
            var parameter = new UserCreateParameter
            {
                name = name,
                password = password.ToString(),
                type = Type.AndroidTorvatra.DisplayName(),
                textID = textID
            };
            yield return _userRepository.CreateTorvatraByParameter(model: parameter)
                .StartAsCoroutine(
                    (user) =>
                    {
                        // The credential is attached before Persist so the stored user carries the
                        // password the server was given; User becomes non-null only here.
                        user.SetCredential(password);
                        _userRepository.Persist(user);
                        this.User = user;
                    },
                    ((ex) =>
                    {
                        throw ex;
                    })
                );
        }
    }
}
