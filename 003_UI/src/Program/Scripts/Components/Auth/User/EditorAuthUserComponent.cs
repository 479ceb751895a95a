/*
 * Registers a user for editor runs and reports whether one is already stored locally, picking one
 * of two creation paths from ConfigProvider.SandBoxLogin.ShouldTORVATRALogin. When the flag is
 * false, the user is created through CreateByParameter with no text ID. When it is true, a text ID
 * for the name is first fetched from InspectionComponent and then passed to
 * CreateTorvatraByParameter. In both paths the success callback attaches the generated password,
 * persists the user through the repository and only then sets User.
 */
using App.Models;
using Program.Scripts.Components.Inspection;
using Program.Scripts.Domains.Auth.User;
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace Program.Scripts.Components.Auth.User
{
    public class EditorAuthUserComponent : IAuthUserComponent
    {
        private readonly IUserRepository _userRepository;

        public EditorAuthUserComponent(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        public Domains.Auth.User.User User { get; private set; }

        public IObservable<bool> IsRegistered()
        {
            var user = _userRepository.FindFromLocal();

            // The local lookup runs when IsRegistered is called, not when the observable is
            // subscribed, so the returned value reflects storage at call time.
            return Observable.Return(null != user);
        }

        public System.Collections.IEnumerator RegisterUser(string name)
        {
            if (!ConfigProvider.SandBoxLogin.ShouldTORVATRALogin)
            {
                var pass = Password.GenerateRandom();
                // The type sent is the IosGuest display name in this path as well.
                var param = new UserCreateParameter() { name = name, password = pass.ToString(), type = TypeExt.DisplayName(Type.IosGuest), textID = null};
                yield return _userRepository.CreateByParameter(param)
                .StartAsCoroutine(user =>
                {
                    // SetCredential comes before Persist, so the stored user already carries the
                    // generated password.
                    user.SetCredential(pass);
                    _userRepository.Persist(user);
                    this.User = user;
                });
                // Ends the coroutine here so the second path never runs and a second user is never
                // created.
                yield break;
            }

            // Starts empty and is overwritten in the success callback, which runs before the next
            // yield resumes.
            var textID = string.Empty;
            yield return InspectionComponent.GetTextID(name, false)
                .StartAsCoroutine(result =>
                {
                    UnityEngine.Debug.unityLogger.Log($"GetTextID success:{result}");
                    textID = result;
                }, ex =>
                {
                    UnityEngine.Debug.unityLogger.Log("GetTextID error");
                    // Rethrows after logging, so a failed lookup is not swallowed.
                    throw ex;
                });

            var password = Password.GenerateRandom();
            var parameter = new UserCreateParameter() 
            {
                name = name, password = password.ToString(), type = TypeExt.DisplayName(Type.IosGuest), textID = textID,
            };
            yield return _userRepository.CreateTorvatraByParameter(parameter).StartAsCoroutine(user =>
            {
                user.SetCredential(password);
                _userRepository.Persist(user);
                this.User = user;
            });
        }
    }
}
