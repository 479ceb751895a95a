/*
 * Test component that asks a domain-lookup server which API base URL to use for the configured
 * version and platform. BuildRequest makes a JSON POST carrying an API key header and an
 * HMAC-SHA256 Authorization header from MakeAutherizationToken. RequestDomain sends it, and
 * HandleHelloDomainResponse maps the reply's release type onto _baseUrl and _isDeprecated.
 * Intermediate signing strings are kept in fields shown in the inspector. Start runs one request
 * and logs both results.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Program.Scripts.Components.Communication.TellMeDomain.Response;
using Program.Scripts.Extensions;
using Program.Scripts.Utils;
using SimpleJSON;
using UniRx;
using UniRx.ProtobufWebRequest;
using UnityEngine;
using UnityEngine.Networking;
using Vexe.Runtime.Types;

namespace DebugScenes.TellMeDomainTest
{
	public class TestTellMeDomain : BaseBehaviour
	{
		private const string X_API_KEY_HEADER_NAME = "x-api-key";
		private const string AUTHRIZATION_HEADER_NAME = "Authorization";

		/// <summary>
		/// Braces are doubled because string.Format treats single braces as placeholders. Version
		/// 1.0 with platform name p yields {"version": "1.0", "platform": "p"}.
		/// </summary>
		private const string VERSION_PLATFORM_JSON_FORMAT = "{{\"version\": \"{0}\", \"platform\": \"{1}\"}}";
		// # クライアントシークレットは端末に保存してはいけません。                            
		private const string CLIENT_SECRET = "YOUR_CLIENT_SECRET";
		// # クライアント ID は端末に保存してはいけません。 
		private const string CLIENT_ID = "YOUR_CLIENT_ID";
		// # リクエストトップの形式は test-api と同一の必要があります。                          
		private const string REQUEST_TOP_STRING_FORMAT = "POST /v1/hello-fencer?version={0}&platform={1}";
		// # 上記の形式、 フォーマットも同一の必要があります
		private const string AUTHERIZATION_HEADER_FORMAT = "FENCER-TELL-ME-DOMAIN client_id=\"{0}\", ts=\"{1}\", signature=\"{2}\"";

		[SerializeField]
		private string _version;
		[SerializeField]
		private PlatformType _platform;
		[SerializeField]
		private string _tellMeDomainUrl;
		[SerializeField]
		private string _tellMeDomainApi;

		[Show]
		[Category ("testResult")]
		private string _baseUrl;
		[Show]
		[Category ("testResult")]
		private bool _isDeprecated;
		[Show]
		[Whitespace (Top = 10f)]
		private string _signature;
		[Show]
		private string _authToken;
		[Show]
		[Whitespace (Top = 10f)]
		private string _requestTop;
		[Show]
		private string _domain;
		[Show]
		private string _signatureBase;

		/// <summary>
		/// Maps each supported platform to the name that is both sent in the body and signed in the
		/// request line. A platform missing here is refused by BuildRequest.
		/// </summary>
		private readonly IDictionary<PlatformType, string> PLATFORM_NAMES = new Dictionary<PlatformType, string> {
			{ PlatformType.TORVATRANative, "dmmgames" },               
			{ PlatformType.GooglePlay, "android" },
			{ PlatformType.AppStore, "ios" }
		};

		public IObservable<Unit> RequestDomain ()
		{
			// Do runs the handler before subscribers see the value, so _baseUrl and _isDeprecated
			// are already set when TestRequestDomain's callback fires. Errors are logged and still
			// passed on.
			var request = BuildRequest ();
			//Get response body。
			//IOBSERVARBLEからObservableProtobufWebRequest.ObservableProtobufWebRequestEXTENTIONを使用し、
			//UnityWebRequestをIObservableに変換して、responsBody中に情報があるので、それをとる。
			return request.ToRequestObservable ().Do (HandleHelloDomainResponse).DoOnError (Debug.LogException).AsUnitObservable ();
		}

		private void HandleHelloDomainResponse (UnityWebRequest req)
		{
			Debug.Log ("<color='cyan'>Connected</color>");
			var jsonNode = JSON.Parse (req.downloadHandler.text);
			var tellMeResponse = new TellMeDomainResponse (jsonNode);
			// deprecated only sets the flag and leaves _baseUrl as it was. review picks a URL by
			// platform, released clears the flag and sets a fixed URL, and any other value writes
			// a message instead of a URL. review and the default case leave _isDeprecated
			// untouched.
			switch (tellMeResponse.release_type) {
			case "deprecated":
				_isDeprecated = true;
				break;
			case "review":
				SetBaseUrlByResponse (tellMeResponse);
				break;
			case "released":
				_isDeprecated = false;
				_baseUrl = "https://released.api.baseurl;";
				break;
			default:
				_baseUrl = "どこにも落ちなかったよ";
				break;
			}
		}

		private void SetBaseUrlByResponse (TellMeDomainResponse tellMeResponse)
		{
			// Platforms without a case here keep the previous _baseUrl.
			switch (_platform) {
			case PlatformType.GooglePlay:
				_baseUrl = tellMeResponse.config.google_play.api_url;
				break;
			case PlatformType.AppStore:
				_baseUrl = tellMeResponse.config.ios.api_url;
				break;
			case PlatformType.TORVATRANative:
				_baseUrl = tellMeResponse.config.torvatra_games.api_url;
				break;
			}
		}


		private UnityWebRequest BuildRequest ()
		{
			// Checked first because MakeAutherizationToken indexes PLATFORM_NAMES directly and
			// would throw KeyNotFoundException for a missing platform.
			if (!PLATFORM_NAMES.ContainsKey (_platform)) {
				throw new Exception ("Platform is not supported by the TellMeDomain server: " + _platform.ToStringValue ());
			}
			var request = new UnityWebRequest {
				method = "POST",
				url = _tellMeDomainUrl
			};

			string jsonString = string.Format (VERSION_PLATFORM_JSON_FORMAT, _version, PLATFORM_NAMES [_platform]);
			byte[] bytes = Encoding.UTF8.GetBytes (jsonString);
			request.uploadHandler = new UploadHandlerRaw (bytes);
			request.downloadHandler = new DownloadHandlerBuffer ();

			//             -H 'Content-Type: application/json' \
			request.SetRequestHeader ("Content-Type", "application/json");
			//             -H 'x-api-key: __TELL_ME_DOMAIN_API_KEY__' \
			request.SetRequestHeader (X_API_KEY_HEADER_NAME, _tellMeDomainApi);
			//             -H 'Authorization: __AUTHORIZATION_HEADER__'
			string authToken = MakeAutherizationToken (new UnixTime (DateTime.UtcNow).EpochSecond);
			// The same timestamp is signed and written into the header's ts field, so the two
			// always agree.
			request.SetRequestHeader (AUTHRIZATION_HEADER_NAME, authToken);


			return request;
		}

		[Show]
		[Whitespace (Top = 10f)]
		private string MakeAutherizationToken (uint timeStamp)
		{
			// Each intermediate value is kept in a shown field, so the latest computation can be
			// inspected.
			_requestTop = string.Format (REQUEST_TOP_STRING_FORMAT, _version, PLATFORM_NAMES [_platform]);
			// Host name only: the scheme, port and path of _tellMeDomainUrl are dropped.
			_domain = new Uri (_tellMeDomainUrl).Host;
			// Example: with request line R, timestamp t and host h, the signed text is R plus "
			// HTTP/1.1", then t, then h, on three lines with no trailing newline.
			_signatureBase = _requestTop + " HTTP/1.1\n" + timeStamp + "\n" + _domain;
			// Keyed with the UTF-8 bytes of the client secret constant. The 32-byte MAC becomes a
			// 44-character Base64 signature.
			var hmacsha256 = new HMACSHA256 (Encoding.UTF8.GetBytes (CLIENT_SECRET));
			var bytes = hmacsha256.ComputeHash (Encoding.UTF8.GetBytes (_signatureBase));
			_signature = Convert.ToBase64String (bytes);
			_authToken = string.Format (AUTHERIZATION_HEADER_FORMAT, CLIENT_ID, timeStamp, _signature);
			return _authToken;
		}

		[Show]
		private void Clear ()
		{
			// Only the signing fields are emptied; _baseUrl and _isDeprecated keep their last
			// results.
			_signature = string.Empty;
			_authToken = string.Empty;
			_requestTop = string.Empty;
			_domain = string.Empty;
			_signatureBase = string.Empty;
		}



		void TestRequestDomain ()
		{
			// AddTo ties the subscription to this component, so it is disposed when the component
			// is destroyed.
			RequestDomain ().Subscribe (_ => {
				Debug.Log ("BaseURL: " + _baseUrl);
				Debug.Log ("Deprecated: " + _isDeprecated);
			}).AddTo (this);
		}

		void Start ()
		{
			TestRequestDomain ();
		}
	}

}
