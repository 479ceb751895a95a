/*
 * Builds the single user-registration component for the platform reported by ConfigProvider and
 * caches it for every later call. Each variant gets its own new UserRepository over the shared
 * ApiClient. Only the TORVATRAWeb variant also receives GameUserRepository.Instance. This factory
 * is separate from AuthComponentFactory, so the auth and user components do not share a
 * UserRepository instance.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Auth.User;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Exceptions;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Components.Auth.User
{
    public class AuthUserComponentFactory
    {
        private static IAuthUserComponent _instance;
        
        /// <summary>
        /// ビルド環境の種類に応じたUnityのローディングをまとめた
        /// コンポーネントを返却する
        /// WebGLで起動している場合は、DMMタブを起動するなどの働きをする
        /// Androidで起動している場合は、アプリのライフサイクルを監視して適切な
        /// DMM認証を行わせるなどの働きをする
        /// </summary>
        /// <returns></returns>
        public static IAuthUserComponent GetInstance()
        {
            // Once built, the component is reused even if the platform setting changes.
            if (_instance != null) return _instance;
            
            var apiClient = ApiClient.GetInstance();

            switch (ConfigProvider.Platform.GetPlatformType())
            {
                case PlatformType.Editor:
                    _instance = new EditorAuthUserComponent(userRepository: new UserRepository(client: apiClient));
                    break;
                case PlatformType.TORVATRAWeb:
                    _instance = new TorvatraWebAuthUserComponent(
                        gameUserRepository: GameUserRepository.Instance,
                        userRepository: new UserRepository(client: apiClient)
                        );
                    break;
                case PlatformType.TORVATRANative:
                    _instance = new TORVATRAAndroidAuthUserComponent(
                        userRepository: new UserRepository(client: apiClient)
                        );
                    break;
                case PlatformType.GooglePlay:
                    _instance = new AndroidGuestAuthUserComponent(
                        userRepository: new UserRepository(client: apiClient)
                        );
                    break;
                case PlatformType.AppStore:
                    _instance = new IosGuestAuthUserComponent(
                        userRepository: new UserRepository(apiClient)
                        );
                    break;
                default:
                    // An unmatched platform throws and leaves _instance null, so a later call
                    // retries the switch.
                    throw new UnexpectedDirectiveException("想定されていないディレクティブが指定されました");
            }

            return _instance;
        }
    }
}
