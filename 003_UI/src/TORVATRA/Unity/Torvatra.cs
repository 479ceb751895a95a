/*
 * Obsolete MonoBehaviour that bridges Unity and an Android Java plugin through one static
 * Instance. Awake initializes SdkPlugin, records this component as Instance and builds the
 * AndroidJavaObject with this GameObject's name. Most static methods then call into that object
 * through Instance, so they need Awake to have run first. The private Receive methods take JSON
 * text, parse it with JsonMapper, and either update static state such as the network flag and
 * widget rectangle or raise static events, with task results wrapped in TaskEventArgs.
 */
using System;
using UnityEngine;
using TORVATRA.Unity.Api;
using System.Linq;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity
{
    /// <summary>
    /// TORVATRA SDK クラス
    /// </summary>
    /// <seealso cref="Torvatra.TorvatraSdkSettings"/>
    /// <seealso cref="Torvatra.TorvatraRequestApi"/>
    /// <seealso cref="TaskEventHandler"/>
    /// <seealso cref="TaskEventArgs"/>
    /// <seealso cref="TaskEventClassType"/>
    /// <seealso cref="TaskEventType"/>
    /// <seealso cref="TorvatraUserText"/>
    [Obsolete("use TORVATRA.Unity.SdkPlugin instead.")]
    public class Torvatra : MonoBehaviour
    {
        /// <summary>
        /// Set in the Inspector or, when left empty, looked up on the Container object at the first
        /// menu click.
        /// </summary>
        [SerializeField]
        private Animator animator;
        /// <summary>
        /// Whether the last click opened the menu; OnClickMenuButton flips it on every click.
        /// </summary>
        private bool isShowingMenu = false;
        /// <summary>
        /// Android Java ネイティブ 操作オブジェクト
        /// </summary>
        private AndroidJavaObject _sdkPlugin;

        /// <summary>
        /// SDKが初期化済みかどうかを取得する
        /// </summary>
        public static bool IsInitialized
        {
            get
            {
                // Always reports true, whether or not Awake or SdkPlugin.Initialize has run.
                return true;
            }
        }

        /// <summary>
        /// Static, so one value is shared by all instances; it holds default DateTime, which equals
        /// DateTime.MinValue, until assigned.
        /// </summary>
        static private DateTime _StUpdateTime = new DateTime();

		/// <summary>
		/// 配布データ更新日を取得・設定する
		/// </summary>
		public static DateTime StUpdateTime
		{
			get
			{
				return _StUpdateTime;
			}
			set
			{
				_StUpdateTime = value;
			}
		}

        /// <summary>
        /// 初期化後のイベントを登録する
        /// </summary>
        /// <remarks>
        /// 登録されたイベントハンドラは、登録時に即座に呼び出されます。
        /// </remarks>
        public static event EventHandler Initialized
        {
            add
            {
                // The handler is called at once with Instance as sender and is never stored, so it
                // runs once per add; before Awake the sender is null.
                value(Instance, EventArgs.Empty);
            }

            remove
            {
            }
        }

        /// <summary>
        /// リクエストAPIクラスを取得する
        /// </summary>
        public static TorvatraRequestApi RequestApi
        {
            get
            {
                // Created on first read and reused after that, so every caller shares one
                // TorvatraRequestApi; BatchApi below follows the same pattern.
                if (requestApi == null)
                {
                    requestApi = new TorvatraRequestApi();
                }

                return requestApi;
            }
        }

        /// <summary>
        /// リクエストAPIクラスを取得・設定します
        /// </summary>
        private static TorvatraRequestApi requestApi { get; set; }

        /// <summary>
        /// バッチAPIクラスを取得する
        /// </summary>
        public static TorvatraBatchApi BatchApi
        {
            get
            {
                if (batchApi == null)
                {
                    batchApi = new TorvatraBatchApi();
                }

                return batchApi;
            }
        }

        /// <summary>
        /// バッチAPIクラスを取得・設定します
        /// </summary>
        private static TorvatraBatchApi batchApi { get; set; }

        /// <summary>
        /// SDKの設定情報を取得します
        /// </summary>
        public static TorvatraSdkSettings Settings
        {
            get
            {
                // Builds a new snapshot from SdkPlugin on every read, so changes to a returned
                // object's settable properties don't reach SdkPlugin or later reads.
                return new TorvatraSdkSettings(SdkPlugin.settings, SdkPlugin.loginInfo, SdkPlugin.socialApiPath);
            }
        }

        /// <summary>
        /// GameObjectのインスタンスを取得・設定する
        /// </summary>
        private static Torvatra Instance { get; set; }

        /// <summary>
        /// 初期化を行います
        /// </summary>
        private void Awake()
        {
            // Instance is assigned before _sdkPlugin exists. Log and LogException check both,
            // while the other calls through Instance._sdkPlugin assume both are already set.
            SdkPlugin.Initialize();
            Instance = this;
            _sdkPlugin = new AndroidJavaObject("com.torvatra.asdk.unity.TorvatraSdkPlugin", gameObject.name);
        }

        /// <summary>
        /// GameObjectの破棄時処理
        /// </summary>
        private void OnDestroy()
        {
            // Goes through the static Instance; neither Instance nor _sdkPlugin is cleared
            // afterwards, so later static calls still reach the same Java object.
            Instance._sdkPlugin.Call("destroy");
        }

        #region TaskEvent
        /// <summary>
        /// Multicast delegate shared by all instances; only RegisterTaskEventListener and
        /// UnregisterTaskEventListener change it, and ReceiveTaskEvent invokes it.
        /// </summary>
        private static event TaskEventHandler _TaskEventListener;
        #endregion

        #region Network
        /// <summary>
        /// ネットワークの接続状態を取得します。
        /// </summary>
        /// <param name="json">UnityのJSONデータ</param>
        private void ReceiveNetwork(string json)
        {
            var data = JsonMapper.ToObject(json);
            // The connected member is cast straight to bool, so the JSON must carry a boolean
            // there; for example {"connected": false} clears the flag.
            _IsNetworkAvailable = (bool)data["connected"];

            // The flag is stored before the event fires, so handlers that read IsNetworkAvailable
            // see the new state; the sender is this component.
            if (NetworkConnectionChanged != null)
            {
                NetworkConnectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ネットワークの接続状態を取得するか
        /// </summary>
        private static bool _IsNetworkAvailable;

        /// <summary>
        /// ネットワークの接続状態を取得します
        /// </summary>
        public static bool IsNetworkAvailable
        {
            get
            {
                return _IsNetworkAvailable;
            }
        }

        /// <summary>
        /// ネットワークの接続状態が切り替わったときに通知されるイベント
        /// </summary>
        public static event EventHandler NetworkConnectionChanged;

        /// <summary>
        /// ネットワークエラーのダイアログを表示します
        /// </summary>
        /// <param name="title">表示するタイトル</param>
        /// <param name="message">表示するメッセージ</param>
        /// <remarks>
        /// ダイアログにはOKボタンのみ表示され、ボタンが押されると単にダイアログを閉じるのみの動作となります。
        /// </remarks>
        public static void ShowNetworkErrorDialog(string title, string message)
        {
            Instance._sdkPlugin.Call("showNetworkErrorDialog", title, message);
        }
        #endregion

        #region TaskEvent
        /// <summary>
        /// UnityからのTaskEventを受け取る
        /// </summary>
        /// <param name="json">UnityのJSONデータ</param>
        private void ReceiveTaskEvent(string json)
        {
            // The raw JSON is logged before parsing, so the message shows up in the log even if a
            // later step fails.
            Log(json);
            var data = JsonMapper.ToObject(json);

            // classType
            var classType = (TaskEventClassType)(int)data["classType"];
            // Both kinds arrive as JSON integers and are cast by number onto the enums, so 3
            // becomes whichever member has the value 3.
            var eventType = (TaskEventType)(int)data["eventType"];
            var resultData = data["result"];
            var errorMessage = (string)data["error"];
            var args = new TaskEventArgs(classType, eventType);
            
            // Each JSON kind becomes a plain value: strings, ints, doubles and booleans are
            // unboxed from JsonData, objects stay as JsonData, and arrays become string arrays.
            // For example, a result of 42 is stored as the int 42, while [1,2] becomes a
            // two-element string array built from each element's ToString.
            if (resultData != null)
            {
                object arg1 = null;

                if (resultData.IsString)
                {
                    arg1 = (string)resultData;
                }
                else if (resultData.IsInt)
                {
                    arg1 = (int)resultData;
                }
                else if (resultData.IsDouble)
                {
                    arg1 = (double)resultData;
                }
                else if (resultData.IsBoolean)
                {
                    arg1 = (bool)resultData;
                }
                else if (resultData.IsObject)
                {
                    arg1 = resultData;
                }
                else if (resultData.IsArray)
                {
                    arg1 = resultData.Cast<JsonData>().Select(d => d.ToString()).ToArray();
                }

                // The key is set even when no branch matched, and the null value left there reads
                // through Result the same as no result.
                args.Parameters["result"] = arg1;
            }

            // A null error string leaves the key out, so TaskEventArgs.Error returns null.
            if (errorMessage != null)
            {
                args.Parameters["error"] = errorMessage;
            }

            // Listeners run synchronously in the order they were added, after both keys are
            // filled.
            if (_TaskEventListener != null)
            {
                _TaskEventListener(this, args);
            }
        }

        /// <summary>
        /// TaskEventを受け取るリスナを登録する
        /// </summary>
        /// <param name="listener">リスナ</param>
        public static void RegisterTaskEventListener(TaskEventHandler listener)
        {
            // Adding the same handler twice makes it run twice per event; each unregister call
            // removes one copy.
            _TaskEventListener += listener;
        }

        /// <summary>
        /// 登録済みのTaskEventを受け取るリスナを登録解除する
        /// </summary>
        /// <param name="listener">リスナ</param>
        public static void UnregisterTaskEventListener(TaskEventHandler listener)
        {
            _TaskEventListener -= listener;
        }
        #endregion

        /// <summary>
        /// MenuButtonの表示制御
        /// </summary>
        /// <param name="isShow">表示:true  非表示:false</param>
        public static void ShowMenuButton(Boolean isShow)
        {
            // Returns silently when no active object named MenuButton exists. GameObject.Find
            // skips inactive objects, so once the button is hidden, TouchScript's isFlickEnable
            // finds no button either and flick gestures turn on.
            if (GameObject.Find("MenuButton") == null)
            {
                return;
            }

            GameObject.Find("MenuButton").SetActive(isShow);
        }
        
        public static void SetFlickPosition(FlickPosition pos)
        {
            // Only a TouchScript on the same GameObject as Instance is updated, and without one
            // the call does nothing; Instance must already be set.
            if (Instance.gameObject.GetComponent<TouchScript>() == null)
            {
                return;
            }

            Instance.gameObject.GetComponent<TouchScript>().setFlickPosition(pos);
        }

        /// <summary>
        /// メニューボタンをクリックされたときの処理
        /// </summary>
        public void OnClickMenuButton()
        {
            // The Animator is looked up once on the Container object and cached; if no Container
            // is found, the GetComponent call fails with a null reference.
            if (animator == null)
            {
                var container = GameObject.Find("Container");
                animator = container.GetComponent<Animator>();
            }

            // Each click alternates isCenter between true and false. TouchScript keeps its own
            // flag and also sets isCenter, so the two flags are tracked separately.
            if (isShowingMenu == false)
            {
                animator.SetBool("isCenter", true);
                isShowingMenu = true;
            }
            else
            {
                animator.SetBool("isCenter", false);
                isShowingMenu = false;
            }
        }

        /// <summary>
        /// SNS招待ダイアログを表示します。
        /// </summary>
        /// <remarks>
        /// ゲスト機能を使用していない場合にはこのメソッドは何も処理を行いません。
        /// </remarks>
        public static void OpenInviteDialog()
        {
            Instance._sdkPlugin.Call("openInviteDialog");
        }

        /// <summary>
        /// WebViewを開く
        /// </summary>
        /// <param name="page">開くページ</param>
        /// <param name="url">URL</param>
        internal static void OpenWebView(WebViewPage page, string url)
        {
            // The page enum is passed as its integer value, so the Java side receives the member's
            // number, not its name.
            Instance._sdkPlugin.Call("openWebView", (int)page, url);
        }

        /// <summary>
        /// ゲストプレイヤーに向けてDMMIDへの引き継ぎを勧めるダイアログを表示する
        /// </summary>
        internal static void OpenUpgradeDialogForGuest()
        {
            Instance._sdkPlugin.Call("openUpgradeDialogForGuest");
        }

        #region WidgetLayout
        /// <summary>
        /// UnityからのWidgetLayoutを受け取る
        /// </summary>
        /// <param name="json">UnityのJSONデータ</param>
        private void ReceiveWidgetLayout(string json)
        {
            var data = JsonMapper.ToObject(json);
            // Each edge is cast from JSON to int, so all four members must be present as integers.
            int left = (int)data["left"];
            int top = (int)data["top"];
            int right = (int)data["right"];
            int bottom = (int)data["bottom"];

            // Converts edge coordinates into Unity's position-plus-size Rect: left 10, top 20,
            // right 110, bottom 70 gives x 10, y 20, width 100, height 50.
            _WidgetRect = new Rect(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// DMMIDログインウィジェットの位置とサイズ
        /// </summary>
        public static Rect WidgetRect
        {
            get
            {
                return _WidgetRect;
            }
        }

        /// <summary>
        /// Zero-sized Rect at the origin until the first layout message arrives.
        /// </summary>
        private static Rect _WidgetRect;
        #endregion

        public static void showTorvatraUIWidget()
        {
        }

        public static void hideTorvatraUIWidget(bool isGone)
        {
        }
        /// <summary>
        /// デバッグ情報を出力します。
        /// </summary>
        /// <param name="log">ログとして出力する文字列</param>
        public static void Log(string log)
        {
            // Both checks make logging a silent no-op before Awake; Log and LogException are the
            // only plugin calls here that guard against a missing Instance.
            if (Instance != null && Instance._sdkPlugin != null)
            {
                Instance._sdkPlugin.CallStatic("log", log);
            }
        }

        /// <summary>
        /// デバッグ情報として例外情報を出力します。
        /// </summary>
        /// <param name="ex">ログに出力する例外オブジェクト</param>
        public static void LogException(Exception ex)
        {
            if (Instance != null && Instance._sdkPlugin != null)
            {
                // Exception.ToString sends the type, message and stack trace as one string.
                Instance._sdkPlugin.CallStatic("logException", ex.ToString());
            }
        }

		public static AndroidJavaObject getAndroidObj()
		{
			return Instance._sdkPlugin;
		}

        /// <summary>
        /// SDKの情報を取得するのに使用する基本構成の構造体
        /// </summary>
        [Obsolete("use TORVATRA.Unity.SdkPlugin instead.")]
        public class TorvatraSdkSettings
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="TorvatraSdkSettings"/> class.
            /// </summary>
            internal TorvatraSdkSettings()
            {
            }

            internal TorvatraSdkSettings(SdkSettings settings, LoginInfo loginInfo, SocialApiInfo socialApiInfo)
            {
                this.AppId = settings.appId;
                this.GameName = settings.gameName;

                // Known mode strings map to their DevelopmentMode members; anything else,
                // including null, falls back to Sandbox rather than raising an error.
                switch (settings.developmentMode)
                {
                    case "sandbox":
                        this.DevelopmentMode = DevelopmentMode.Sandbox;
                        break;

                    case "release":
                        this.DevelopmentMode = DevelopmentMode.Release;
                        break;

                    case "guest_sandbox":
                        this.DevelopmentMode = DevelopmentMode.GuestSandbox;
                        break;

                    case "guest_release":
                        this.DevelopmentMode = DevelopmentMode.GuestRelease;
                        break;

                    default:
                        this.DevelopmentMode = DevelopmentMode.Sandbox;
                        break;
                }

                this.IsAdult = socialApiInfo.adult;
                this.UserId = loginInfo.userId;
                this.ExploitId = loginInfo.exploitId;
            }

            /// <summary>
            /// AppIDを取得する
            /// </summary>
            public string AppId { get; internal set; }

            /// <summary>
            /// アプリケーション名を取得する
            /// </summary>
            public string GameName { get; internal set; }

            /// <summary>
            /// 開発モードを取得する
            /// </summary>
            public DevelopmentMode DevelopmentMode { get; internal set; }

            /// <summary>
            /// 成人かどうかを取得・設定する
            /// </summary>
            public bool IsAdult { get; set; }

            /// <summary>
            /// アプリケーションごとのユーザIDを取得・設定する
            /// </summary>
            public string UserId { get; set; }

            /// <summary>
            /// ゲストプレイヤー識別用トークンを取得・設定する
            /// </summary>
            public string ExploitId { get; set; }
        }

        /// <summary>
        /// TORVATRA Social ApiのAndroidプラグイン参照時使用する構成定義
        /// </summary>
        [Obsolete("use TORVATRA.Unity.SdkPlugin instead.")]
        internal class SocialApiEndpointConfig
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="SocialApiEndpointConfig"/> class.
            /// </summary>
            public SocialApiEndpointConfig()
            {
            }

            /// <summary>
            /// ホスト名を取得・設定する
            /// </summary>
            public string Host { get; set; }
            
            /// <summary>
            /// エンドポイント名を取得・設定する
            /// </summary>
            public string Endpoint { get; set; }

            /// <summary>
            /// プロトコル名を取得・設定する
            /// </summary>
            public string Scheme { get; set; }
        }
    }
}
