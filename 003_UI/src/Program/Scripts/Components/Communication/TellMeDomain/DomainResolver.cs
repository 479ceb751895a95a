/*
 * Decides which API and asset bundle base URLs the app uses. RequestDomain either keeps the
 * configured URLs or posts a signed request to the configured domain service. The response's
 * release type then picks the URLs or sends the app to the title screen. The chosen URLs are held
 * in static fields and read through BaseUrl and AssetBundleUrl. Those getters fall back to
 * ConfigProvider while a field is null or empty, so reads made before RequestDomain finishes
 * return the configured values.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using UniRx.JsonWebRequest;
using Program.Scripts.Components.Communication.TellMeDomain.Response;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;
using Program.Scripts.Utils;
using SimpleJSON;
using UI.Scripts.Route;
using UI.Scripts.PageTransitions.Top;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Components.Communication.TellMeDomain
{
    public class DomainResolver
    {
        /// <summary>
        /// Set only when the request observable reports an error, and reset at the start of each
        /// RequestDomain call.
        /// </summary>
        public static bool IsTellMeDomainError { get; set; } = false;

        private static string _baseUrl = null;

        private static string _assetBundleUrl = null;

        private const string X_API_KEY_HEADER_NAME = "x-api-key";

        private const string AUTHRIZATION_HEADER_NAME = "Authorization";

        /// <summary>
        /// Braces are doubled so string.Format emits literal JSON braces: version "1.2.0" with
        /// "android" gives {"version": "1.2.0", "platform": "android"}.
        /// </summary>
        private const string VERSION_PLATFORM_JSON_FORMAT = "{{\"version\": \"{0}\", \"platform\": \"{1}\"}}";

        private const string CLIENT_SECRET = "YOUR_CLIENT_SECRET";
        private const string CLIENT_ID = "YOUR_CLIENT_ID";

        private const string AUTHERIZATION_HEADER_FORMAT =
            @"FENCER-TELL-ME-DOMAIN client_id=""{0}"", ts=""{1}"", signature=""{2}""";

        /// <summary>
        /// The text that gets signed: a request line holding the version and platform name, then
        /// the epoch seconds and the host, each on its own line.
        /// </summary>
        private const string SIGNATURE_BASE_FORMAT = "POST /v1/hello-fencer?version={0}&platform={1} HTTP/1.1\n{2}\n{3}";

        /// <summary>
        /// Only these three platform types can call the service; BuildRequest throws for any other.
        /// </summary>
        private static readonly IDictionary<PlatformType, string> PLATFORM_NAMES = new Dictionary<PlatformType, string>()
        {
            { PlatformType.TORVATRANative, "dmmgames" },
            { PlatformType.GooglePlay, "android" },
            { PlatformType.AppStore, "ios" }
        };

        /// <summary>
        /// Set by a "deprecated" response and cleared by "released"; "review" and unknown types
        /// leave it unchanged.
        /// </summary>
        private static bool _isDeprecated = false;

        public static IObservable<Unit> RequestDomain()
        {
            IsTellMeDomainError = false;
            
            if (!NeedRequestDomain)
            {
                _baseUrl = ConfigProvider.Api.BaseUrl;
                _assetBundleUrl = ConfigProvider.AssetBundle.BaseUrl;
                return Observable.ReturnUnit();
            }
            
            // BuildRequest can throw here for an unsupported platform. That exception leaves
            // RequestDomain directly rather than through the returned observable, so it does not
            // set IsTellMeDomainError.
            var request = BuildRequest();

            return request
                .ToRequestObservable()
                .DoOnError(e =>
                {
                    IsTellMeDomainError = true;
                })
                .SelectMany(HandleHelloDomainResponse)
                .AsUnitObservable();
        }

        public static bool IsDeprecated
        {
            get
            {
                return _isDeprecated;
            }
        }

        /// <summary>
        /// The service is called only when both its URL and API key are configured and the build is
        /// neither the web platform nor the editor.
        /// </summary>
        private static bool NeedRequestDomain
        {
            get
            {
                if (string.IsNullOrEmpty(ConfigProvider.TellMeDomainConfig.Url) ||
                    string.IsNullOrEmpty(ConfigProvider.TellMeDomainConfig.ApiKey))
                {
                    Debug.Log("テルミードメインの設定がされていないので、BaseUrlをそのまま利用します");
                    return false;
                }

                if (ConfigProvider.Platform.IsTorvatraWeb() || ConfigProvider.Platform.IsEditor())
                {
                    Debug.Log("iOSまたはAndroidではないので、BaseUrlをそのまま利用します");
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// テルミードメインのレスポンスを元に、今使うべきドメインを保持しておく
        /// </summary>
        private static IObservable<Unit> HandleHelloDomainResponse(UnityWebRequest req)
        {
            var node = JSON.Parse(req.downloadHandler.text);
            var response = new TellMeDomainResponse(node);
            // The release type chooses the URLs: "review" takes them from the response, while
            // "released" and any other value reuse the configured ones.
            switch (response.release_type)
            {
                case "deprecated":
                    _isDeprecated = true;
                    
                    SingletonMonoBehaviour<PageRouter>.Instance.StopTransition();
                    
                    var titleTransition =
                        SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<TitleAppTransition>();
                    
                    return Observable
                        .FromCoroutine(() => SingletonMonoBehaviour<PageRouter>.Instance.Transition(titleTransition, false))
                        .SelectMany(_ =>
                        {
                            // After the transition to the title screen, this stream never emits or
                            // completes, so whatever waits on RequestDomain does not continue.
                            return Observable.Never<Unit>();
                        });
                case "review":
                    SetBaseUrlByResponse(response);
                    return Observable.ReturnUnit();
                case "released":
                    _isDeprecated = false;
                    
                    _baseUrl = ConfigProvider.Api.BaseUrl;
                    _assetBundleUrl = ConfigProvider.AssetBundle.BaseUrl;
                    return Observable.ReturnUnit();
                default:
                    _baseUrl = ConfigProvider.Api.BaseUrl;
                    _assetBundleUrl = ConfigProvider.AssetBundle.BaseUrl;
                    return Observable.ReturnUnit();
            }
        }

        /// <summary>
        /// Picks the response section for the running platform; a platform not listed keeps the
        /// configured URLs. If a chosen field is empty, the BaseUrl and AssetBundleUrl getters
        /// still fall back to the configured values.
        /// </summary>
        private static void SetBaseUrlByResponse(TellMeDomainResponse tellMeResponse)
        {
            switch (ConfigProvider.Platform.GetPlatformType())
            {
                case PlatformType.GooglePlay:
                    _baseUrl = tellMeResponse.config.google_play.api_url;
                    _assetBundleUrl = tellMeResponse.config.google_play.resource_url;
                    break;
                case PlatformType.AppStore:
                    _baseUrl = tellMeResponse.config.ios.api_url;
                    _assetBundleUrl = tellMeResponse.config.ios.resource_url;
                    break;
                case PlatformType.TORVATRANative:
                    _baseUrl = tellMeResponse.config.torvatra_games.api_url;
                    _assetBundleUrl = tellMeResponse.config.torvatra_games.resource_url;
                    break;
                default:
                    _baseUrl = ConfigProvider.Api.BaseUrl;
                    _assetBundleUrl = ConfigProvider.AssetBundle.BaseUrl;
                    break;
            }
        }

        private static UnityWebRequest BuildRequest()
        {
            PlatformType platformType = ConfigProvider.Platform.GetPlatformType();
            if (!PLATFORM_NAMES.ContainsKey(platformType))
            {
                throw new Exception("Platform is not supported by the TellMeDomain server: " + platformType.ToStringValue());   
            }

            string platformName = PLATFORM_NAMES[platformType];

            // Sent as a POST to the configured URL with a JSON body holding the version and
            // platform name, plus the API key header and the signed Authorization header.
            UnityWebRequest request = new UnityWebRequest
            {
                method = "POST",
                url = ConfigProvider.TellMeDomainConfig.Url
            };

            string version = VersionUtil.Version;
            var jsonStr = string.Format(VERSION_PLATFORM_JSON_FORMAT, version, platformName);
            var bytes = Encoding.UTF8.GetBytes(jsonStr);
            request.uploadHandler = new UploadHandlerRaw(bytes);
            request.downloadHandler = new DownloadHandlerBuffer();
            request.SetRequestHeader("Content-Type", "application/json");
            request.SetRequestHeader(X_API_KEY_HEADER_NAME, ConfigProvider.TellMeDomainConfig.ApiKey);
            string autherizationToken = MakeAutherizationToken(version, platformName);
            request.SetRequestHeader(AUTHRIZATION_HEADER_NAME, autherizationToken);

            return request;
        }

        private static string MakeAutherizationToken(string version, string platform)
        {
            // The same epoch second is both signed and sent as ts, so the header carries the exact
            // timestamp that was signed.
            uint epochSecond = new UnixTime(System.DateTime.UtcNow).EpochSecond;
            // Only the host name of the service URL goes into the signed text, without scheme,
            // port or path.
            string host = new System.Uri(ConfigProvider.TellMeDomainConfig.Url).Host;
            
            string signBase = string.Format(SIGNATURE_BASE_FORMAT, version, platform, epochSecond, host);
            HMACSHA256 hash = new HMACSHA256(Encoding.UTF8.GetBytes(CLIENT_SECRET));
            // The signature is an HMAC-SHA256 of the UTF-8 signed text, keyed with the UTF-8 bytes
            // of CLIENT_SECRET and then Base64 encoded. The header combines client_id, ts and this
            // signature.
            byte[] hashBytes = hash.ComputeHash(Encoding.UTF8.GetBytes(signBase));
            string hashStr = System.Convert.ToBase64String(hashBytes);
            return string.Format(AUTHERIZATION_HEADER_FORMAT, CLIENT_ID, epochSecond, hashStr);
        }

        public static string BaseUrl
        {
            get
            {
                // A null or empty value, as before any resolution or after an empty response
                // field, falls back to the configured API base URL.
                if (string.IsNullOrEmpty(_baseUrl)) return ConfigProvider.Api.BaseUrl;
                return _baseUrl;
            }
        }

        public static string AssetBundleUrl
        {
            get
            {
                // The asset bundle URL uses the same fallback.
                if (string.IsNullOrEmpty(_assetBundleUrl)) return ConfigProvider.AssetBundle.BaseUrl;
                return _assetBundleUrl;
            }
        }
    }
}
