/*
 * Creates an iOS guest user with a randomly generated password through CreateByParameter, with no
 * text ID. On success, the password is set on the returned user, the user is persisted locally and
 * User is assigned. IsRegistered only checks whether the repository already finds a locally stored
 * user.
 */
using System.Collections;
using App.Models;
using Program.Scripts.Domains.Auth.User;
using UniRx;

namespace Program.Scripts.Components.Auth.User
{
    public class IosGuestAuthUserComponent : IAuthUserComponent
    {
        private readonly IUserRepository _userRepository;

        public IosGuestAuthUserComponent(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        public Domains.Auth.User.User User { get; private set; }

        public IObservable<bool> IsRegistered()
        {
            var user = _userRepository.FindFromLocal();

            return Observable.Return(null != user);
        }

        public IEnumerator RegisterUser(string name)
        {
            var password = Password.GenerateRandom();
            // The password is sent as a string, and the same Password object is later attached to
            // the created user.
            var parameter = new UserCreateParameter() { name = name, password = password.ToString(), type = TypeExt.DisplayName(Type.IosGuest), textID = null };
            yield return _userRepository.CreateByParameter(parameter).StartAsCoroutine(user =>
            {
                user.SetCredential(password);
                _userRepository.Persist(user);
                this.User = user;
            }, ex =>
            {
                // Rethrows the creation error so it leaves the coroutine instead of being
                // swallowed.
                throw ex;
            });
        }
    }
}
