/*
 * Drives start-up and sign-in: Restart resets three readiness flags and runs StartCore as a
 * coroutine, which resolves the server domain, logs out any earlier session, then Login
 * initializes the auth component, authenticates and, when authenticated, runs the post-login
 * requests before starting a per-minute timer. Initialized combines the flags for listeners.
 * Subscriptions made during a run live in one CompositeDisposable that StartCore clears at the
 * start of each run and OnDestroy disposes. ReAuthenticate and RegisterUser reuse LogOut and
 * Authenticate outside that sequence.
 */
using System;
using System.Collections;
using Program.Scripts.Components.Auth;
using Program.Scripts.Components.Auth.User;
using Program.Scripts.Components.Chat;
using Program.Scripts.Components.Communication;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Components.Payment;
using Program.Scripts.Components.SocketIO;
using Program.Scripts.Components.SupportUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using Program.Scripts.Utils;
using UI.Scripts.Popup;
using UnityEngine;
using UniRx;

namespace Program.Scripts.Controllers
{
    public class AuthController : SingletonMonoBehaviour<AuthController>
    {
        /// <summary>
        /// Name handed to RegisterUser's account creation for every new user.
        /// </summary>
        private const string DATA_LINK_NEW_USER_NAME = "ユーザー";
        /// <summary>
        /// Set once the domain request finishes, whether it succeeded or failed.
        /// </summary>
        private readonly BoolReactiveProperty _initializeDomain = new BoolReactiveProperty(false);
        /// <summary>
        /// Set after the auth component's Init finishes, before Authenticate resolves.
        /// </summary>
        private readonly BoolReactiveProperty _initializeTorvatraLogin = new BoolReactiveProperty(false);
        /// <summary>
        /// Set only when the domain request failed and DomainResolver reports a TellMe domain
        /// error.
        /// </summary>
        private readonly BoolReactiveProperty _initializeDomainError = new BoolReactiveProperty(false);

        private readonly CompositeDisposable _disposable = new CompositeDisposable();

        /// <summary>
        /// Emits true once the domain and login flags are both true, or once the error flag is
        /// true; each property also pushes its current value on subscribe, so listeners first see
        /// false and should wait for true.
        /// </summary>
        public IObservable<bool> Initialized
        {
            get
            {
                return Observable.CombineLatest(_initializeDomain, _initializeTorvatraLogin,
                        (domainInitialized, torvatraAuthenticated) => domainInitialized && torvatraAuthenticated)
                    .Merge(_initializeDomainError);
            }
        }

        /// <summary>
        /// Fetched from the factory on each access rather than cached here.
        /// </summary>
        private static IAuthComponent _authComponent
        {
            get { return AuthComponentFactory.GetInstance(); }
        }
        
        /// <summary>
        /// Runs on load and switches the Unity logger off, so the Debug.Log and Debug.LogError
        /// calls in this class print nothing while it stays off.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        private static void Initialize()
        {
            Debug.unityLogger.logEnabled = false;
            Debug.Log("Unity Logger Initialized");
        }
        
        /// <summary>
        /// Start only initializes Adjust tracking; sign-in begins only when Restart starts
        /// StartCore.
        /// </summary>
        void Start() {
            AdjustController.Initialize();
        }

        /// <summary>
        /// Flags go back to false first, so Initialized listeners see the reset, and pending API
        /// requests are cleared before StartCore runs again.
        /// </summary>
        public void Restart()
        {
            _initializeDomain.Value = false;
            _initializeTorvatraLogin.Value = false;
            _initializeDomainError.Value = false;
            ApiClient.ClearPendingRequest();
            StartCoroutine(StartCore());
        }

        private IEnumerator StartCore()
        {
            // Disposes the previous run's timer and entry subscriptions before starting over.
            _disposable.Clear();
            // A failed request still marks the domain done; only a TellMe domain error also raises
            // the error flag, which makes Initialized emit true with no login.
            yield return DomainResolver.RequestDomain().StartAsCoroutine(
                _ok => { _initializeDomain.Value = true; },
                _error =>
                {
                    _initializeDomainError.Value = DomainResolver.IsTellMeDomainError;
                    _initializeDomain.Value = true;
                });

            // Stops only after a TellMe domain error; any other domain failure still goes on to
            // log out and log in.
            if (DomainResolver.IsTellMeDomainError) yield break;

            Debug.Log("Api.BaseUrl : " + DomainResolver.BaseUrl);
            Debug.Log("AssetBundle.BaseUrl : " + DomainResolver.AssetBundleUrl);

            //Authentication
            yield return LogOut(); //ログインしていない場合は何にも影響は無と処理時間も短い
            // Runs after LogOut has finished, including any wait for the socket to close.
            yield return Login();
        }

        private IEnumerator Login()
        {
            yield return _authComponent.Init();
            // Raised before Authenticate resolves, so Initialized can turn true while
            // authentication is still in progress.
            _initializeTorvatraLogin.Value = true;
            yield return Authenticate()
                .StartAsCoroutine((state) =>
                        {
                            switch (state)
                            {
                                // Failed and ServiceUnAvailable are logged as errors; the other
                                // states only log.
                                case AuthState.Failed:
                                case AuthState.ServiceUnAvailable:
                                    Debug.LogError("認証失敗");
                                    break;
                                case AuthState.NoRegisterdUser:
                                    Debug.Log("登録してないユーザー");
                                    break;
                                case AuthState.Authenticated:
                                    Debug.Log("認証完了");
                                    break;
                                case AuthState.NotAuthenticated:
                                    Debug.Log("認証してない");
                                    break;
                            }
                        }, ex =>
                        {
                            // Web request errors go to their own ShowErrorPopup overload, any
                            // other exception to the general one.
                            var unityWebRequestErrorException = ex as UnityWebRequestErrorException;
                            if (unityWebRequestErrorException != null)
                            {
                                ErrorPopupController.ShowErrorPopup(unityWebRequestErrorException);
                            }
                            else
                            {
                                ErrorPopupController.ShowErrorPopup(ex);
                            }
                        }
                );

            // Defer reads State only after Authenticate above has finished; when not authenticated
            // it yields a unit at once, so the timer still starts, but if
            // AfterAuthanticatedProcess fails the error goes to Debug.Log and no timer starts.
            yield return Observable.Defer(() =>
                    _authComponent.State.Value != AuthState.Authenticated ?
                        Observable.ReturnUnit() :
                        AfterAuthanticatedProcess()
                )
                .StartAsCoroutine(_ =>
                    {
                        // Ticks every minute and calls Entry when the local clock's minute is 5,
                        // which with one-minute ticks is about once an hour.
                        Observable.Interval(TimeSpan.FromMinutes(1))
                            .Subscribe(times =>
                            {
                                if (DateTime.Now.Minute == 5)
                                {
                                    // Each entry subscription stays in _disposable until the next
                                    // StartCore or OnDestroy.
                                    SupportUserComponent.Instance.Entry().Subscribe()
                                        .AddTo(_disposable);
                                }
                            }).AddTo(_disposable);
                    },
                    Debug.Log
                );
        }

        /// <summary>
        /// Runs the support-user entry, the having-data refresh and Purchaser.Initialize together
        /// and completes when all three complete; an error in any one fails the whole.
        /// </summary>
        private IObservable<Unit> AfterAuthanticatedProcess()
        {
            var observableSupportUser = SupportUserComponent.Instance.Entry();
            var observableHavingData = MyData.HavingData.RefreshHavingData();
            var observableInitializePurchaser = Observable.FromCoroutine(Purchaser.Initialize);

            return Observable.WhenAll(observableSupportUser, observableHavingData, observableInitializePurchaser);
        }

        public IObservable<AuthState> Authenticate()
        {
            return _authComponent.Authenticate();
        }

        /// <summary>
        /// Reads the current state synchronously; it does not start authentication.
        /// </summary>
        public bool IsAuthenticated()
        {
            return _authComponent.State.Value == AuthState.Authenticated;
        }

        /// <summary>
        /// Leaves the index chat as the current game user, and the guild chat only when a guild
        /// exists and is joined; each chat is skipped when its Instance is null.
        /// </summary>
        private void LeaveChat()
        {
            var chatIndexMessageComponent = ChatIndexMessageComponent.Instance;
            if (chatIndexMessageComponent != null)
                chatIndexMessageComponent.Leave(MyData.GameUser.ID.Value);

            if (MyData.Guild != null && MyData.Guild.IsJoinedGuild)
            {
                var chatGuildMessageComponent = ChatGuildMessageComponent.Instance;
                if(chatGuildMessageComponent!=null)
                    chatGuildMessageComponent.Leave((int)MyData.Guild.ID);
            }
        }

        public void ReAuthenticate()
        {
            // StartCoroutine runs LogOut up to its first yield at once, so state and token are
            // cleared before Authenticate is subscribed, while any wait for the socket goes on
            // alongside.
            StartCoroutine(LogOut());

            Authenticate().First().Subscribe().AddTo(_disposable);
        }

        private IEnumerator LogOut()
        {
            // Auth state and header token are cleared first, even when there is no socket to
            // close.
            AuthComponentFactory.GetInstance().UnAuthenticate();
            ApiClient.RemoveAccessTokenToHeader();

            // With no socket manager there is no chat to leave and nothing to wait for.
            if (SocketIOComponent.Manager == null) yield break;

            LeaveChat();
            SocketIOComponent.Manager.Close();
            var socket = SocketIOComponent.GetInstance();
            //BuletIn:AdminForceLoggedOutによる再ログインの場合、SocketIOManagerがCloseし完了するまでに時間がかかるので、完了まで待機
            while (socket != null && !socket.IsSocketManagerClosed())
                yield return null;
        }

        public IObservable<Unit> RegisterUser()
        {
            // A null User after registration maps to AuthState.Failed instead of authenticating;
            // First and AsUnitObservable drop the state, so callers get a unit for success or
            // failure and only exceptions arrive as errors.
            IAuthUserComponent authUserComponent = AuthUserComponentFactory.GetInstance();
            return Observable
                .FromCoroutine(() => authUserComponent.RegisterUser(DATA_LINK_NEW_USER_NAME))
                .SelectMany(
                    _ => authUserComponent.User == null
                        ? Observable.Return(AuthState.Failed)
                        : Authenticate()
                )
                .First()
                .AsUnitObservable();
        }

        void OnDestroy()
        {
            // Disposes the timer and entry subscriptions when the controller is destroyed.
            _disposable.Dispose();
        }
    }
}
