/*
 * Registers and detects guest users on Android. IsRegistered only checks whether a user is saved
 * locally and wraps the answer in an observable. RegisterUser creates a random password and sends
 * it, with the name and the AndroidGuest type, to the server. On success it attaches that password
 * to the returned user, persists the user, and exposes it through User. User stays null until a
 * registration succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Auth.User;
using Program.Scripts.Domains.GameUser;
using UniRx;
using UnityEngine;
using Type = Program.Scripts.Domains.Auth.User.Type;

namespace Program.Scripts.Components.Auth.User
{
    /// <summary>
    /// AndroidGuest用のユーザ認証コンポーネント
    /// </summary>
    public class AndroidGuestAuthUserComponent : IAuthUserComponent
    {
        private readonly IUserRepository _userRepository;
        
        /// <summary>
        /// 認証に成功した場合はnullでない値が返却される
        /// </summary>
        public Domains.Auth.User.User User { get; private set; }
        
        public AndroidGuestAuthUserComponent(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        public IObservable<bool> IsRegistered()
        {
            Domains.Auth.User.User user = _userRepository.FindFromLocal();
            // This is answered synchronously from local data; the observable emits once and
            // completes.
            return Observable.Return(null != user);
        }
        
        /// <summary>
        /// 指定された名前でユーザを登録する
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public IEnumerator RegisterUser(string name)
        {
            // The password is made on the device and sent as plain text in the parameter; the
            // server never hands it back, so it must be kept from this local value.
            Password password = Password.GenerateRandom();
            var parameter = new UserCreateParameter
            {
                name = name,
                password = password.ToString(),
                type = Type.AndroidGuest.DisplayName()
            };
            yield return _userRepository.CreateByParameter(model: parameter)
                .StartAsCoroutine(
                    (user) =>
                    {
                        // The credential is attached before Persist so that the stored user holds
                        // the same password the server received; without it, a later guest sign-in
                        // would have no credential to send.
                        user.SetCredential(password);
                        _userRepository.Persist(user);
                        this.User = user;
                    },
                    ((ex) =>
                    {
                        // Creation failures are rethrown from the error callback, and User stays
                        // null.
                        throw ex;
                    })
                    );
        }
    }
}
