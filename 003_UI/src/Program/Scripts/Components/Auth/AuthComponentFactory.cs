/*
 * Builds the single authentication component for the platform reported by ConfigProvider and
 * reuses it on every later call. All variants share one ApiClient and one TokenRepository created
 * here. The Editor, GooglePlay and AppStore variants also get a UserRepository because they sign
 * in with a locally saved user. The TORVATRA variants take only the token repository.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Auth;
using Program.Scripts.Domains.Auth.User;
using Program.Scripts.Exceptions;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Components.Auth
{
    /// <summary>
    /// 認証コンポーネントを提供する
    /// 認証コンポーネントは以下のビルド環境のどちらかによって処理が変わる
    /// 1. WebGL
    /// 2. Android
    /// </summary>
    public class AuthComponentFactory
    {
        private static IAuthComponent _instance;

        /// <summary>
        /// ビルド環境の種類に応じたUnityのローディングをまとめた
        /// コンポーネントを返却する
        /// WebGLで起動している場合は、DMMタブを起動するなどの働きをする
        /// Androidで起動している場合は、アプリのライフサイクルを監視して適切な
        /// DMM認証を行わせるなどの働きをする
        /// </summary>
        /// <returns></returns>
        public static IAuthComponent GetInstance()
        {
            // The first successful call fixes the component; a later platform change has no
            // effect.
            if (_instance != null) return _instance;
            
            var apiClient = ApiClient.GetInstance();
            var tokenRepository = new TokenRepository(apiClient);

            switch (ConfigProvider.Platform.GetPlatformType())
            {
                case PlatformType.Editor:
                    _instance = new EditorAuthComponent(tokenRepository: tokenRepository,
                        userRepository: new UserRepository(client: apiClient));
                    break;
                case PlatformType.TORVATRAWeb:
                    _instance = new TorvatraWebAuthComponent(tokenRepository: tokenRepository);
                    break;
                case PlatformType.TORVATRANative:
                    _instance = new TorvatraAndroidAuthComponent(tokenRepository: tokenRepository);
                    break;
                case PlatformType.GooglePlay:
                    _instance = new AndroidGuestAuthComponent(tokenRepository: tokenRepository,
                        userRepository: new UserRepository(client: apiClient));
                    break;
                case PlatformType.AppStore:
                    _instance = new IosGuestAuthComponent(tokenRepository: tokenRepository,
                        userRepository: new UserRepository(client: apiClient));
                    break;
                default:
                    // An unknown platform throws before _instance is assigned, so the next call
                    // runs the switch again.
                    throw new UnexpectedDirectiveException("想定されていないプラットフォームが指定されました");
            }

            return _instance;
        }
    }
}
