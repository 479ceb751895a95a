/*
 * Drives the title screen. Start initialises asset bundles, plays the title music, subscribes to
 * auth state, places the logo and a background loaded from a bundle, and wires the data-federation
 * button. The private State field gates input: screen taps act only in AwaitingInput, and an auth
 * state of Authenticated or NoRegisterdUser (or a deprecated version) turns taps on and shows the
 * start button. A tap runs the native-app checks and then TransitionToNextPage. That chains
 * getting a user name (terms of service and name entry for new or nameless users), the tutorial,
 * and finally a login-bonus lookup that picks the next page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using DG.Tweening;
using Program.Scripts.Components.Auth;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Components.LoginBonus;
using Program.Scripts.Components.Tutorial;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.LoginBonus;
using Program.Scripts.Utils;
using Tutorial;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.LoginBonus;
using UI.Scripts.PageTransitions.Maintenance;
using UI.Scripts.PageTransitions.Mypage;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.Route;
using Vexe.Runtime.Extensions;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using UnityEngine.Networking;
using Adventure.Scripts;

public class TitleAppView : MonoBehaviour
{
    [SerializeField] private GameObject _logoPrefab;
    [SerializeField] private GameObject _gameStartButton;
    [SerializeField] private GameObject _backgroundNode;
    [SerializeField] private GameObject _federationButtonGameObject;
    /// <summary>
    /// Optional: the tap handler checks it for null and uses it only to skip the smile animation.
    /// </summary>
    [SerializeField]
    private Animator _animator;

    [Header("チュートリアルのシナリオデータTutorialScenario.asset")]
    [SerializeField] private TutorialScenario _tutorialScenario;

    private Button _federationButton;
    /// <summary>
    /// Common popup id shown when FraudDetection.IsInjustice reports true on a native app. The
    /// popup's only callback closes it, and the tap goes no further.
    /// </summary>
    private const int UNAUTHORIZED_TERMINAL_POPUP_ID = 6;
    /// <summary>
    /// Common popup id for the deprecated-version prompt. Only Button3 on it leads to
    /// RedirectToStore.
    /// </summary>
    private const int UPDATE_CONFIRMATION_POPUP_ID = 5;

    /// <summary>
    /// Added to the Canvas in SetupPageByAuthState. Its pointer clicks are the screen taps, so it
    /// must exist before SetupScreenTouchAction subscribes to it.
    /// </summary>
    private ObservableEventTrigger _observableEventTrigger;
    /// <summary>
    /// Kept so that each auth event re-subscribing the tap handler disposes the previous one
    /// instead of stacking a second handler.
    /// </summary>
    private IDisposable _screenTouchDisposable;
    /// <summary>
    /// Holds the running name/tutorial chain so a later call to TransitionToNextPage cancels it
    /// before starting a new one.
    /// </summary>
    private IDisposable _transitionProcessDisposable;

    private State _state;

    /// <summary>
    /// Loading lasts until auth allows play. AwaitingInput is the only state in which taps act.
    /// Processing is set for existing users while their name and tutorial load. Transitioning is
    /// set once a name is obtained and stays set after the tutorial finishes. Any other tutorial
    /// progress returns the state to AwaitingInput.
    /// </summary>
    private enum State
    {
        Loading,
        AwaitingInput,
        Processing,
        Transitioning
    }

    /// <summary>
    /// Runs as a Unity coroutine. The start button stays hidden and the state stays Loading until
    /// the auth subscription in SetupPageByAuthState enables them. Asset bundle initialisation is
    /// awaited first because the background load below depends on it.
    /// </summary>
    private IEnumerator Start()
    {
        _state = State.Loading;
        _gameStartButton.SetActive(false);

        yield return AssetBundleManager.InitializeIfNeeded(DomainResolver.AssetBundleUrl);

        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(SingletonMonoBehaviour<SoundPlayer>.Instance.TitleBgmChache);

        // 機能ゲート(認証等)
        SetupPageByAuthState();
        // タイトルロゴ
        var titleLogoImage = Instantiate(_logoPrefab, transform.Find("Canvas/TitleLogoImagePartsNode"), false);
        // Picks which logo child stays active: LogoImage for Normal, LogoImage_R18 for R18.
        // Passing true to GetComponentsInChildren includes inactive images, so either one can be
        // switched on.
        var gameType = IsR18() ? GameType.R18 : GameType.Normal;
        titleLogoImage.GetComponentsInChildren<Image>(true).Foreach(image =>
        {
            if (image.gameObject.name == "LogoImage")
            {
                image.gameObject.SetActive(gameType == GameType.Normal);
            }

            if (image.gameObject.name == "LogoImage_R18")
            {
                image.gameObject.SetActive(gameType == GameType.R18);
            }
        });
        // 背景アセットを読み込み
        var operation = AssetBundleManager.LoadAssetAsync<GameObject>("title/background", "TitlePageBackground_Up");
        // Waits for the bundle load so that GetAsset further down returns the loaded background
        // prefab.
        yield return StartCoroutine(operation);

        // 利用規約画面が閉じられたら入力待ちに戻す
        Observable.Return(PopupController.Instance.GetTransition<TermsOfServiceTransition>())
            .Where(transition => transition != null)
            .SelectMany(transition => transition.TransitionEvent)
            .Where(evnt => evnt == PopupTransition.Event.Close)
            .Where(_ => _state != State.Transitioning)
            .Subscribe(_ => _state = State.AwaitingInput)
            .AddTo(this);

        // 背景
        Instantiate(operation.GetAsset<GameObject>(), _backgroundNode.transform, false);

        _federationButton = _federationButtonGameObject.GetComponent<Button>();

        // ThrottleFirstFrame(30) lets a click through and then ignores further clicks for the next
        // 30 frames, so a double tap opens the confirmation once.
        _federationButton.OnClickAsObservable()
            .ThrottleFirstFrame(30)
            .Subscribe(_ => StartCoroutine(OpenConfirmDataFederation()));

        LoadSetting();
    }

    /// <summary>
    /// Opens common popup 1 and waits until ToSafeEnumerator hands over its selection stream. The
    /// Subscribe below depends on result having been set by that success callback; on failure the
    /// callback only logs.
    /// </summary>
    private IEnumerator OpenConfirmDataFederation()
    {
        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);

        IObservable<SelectType> result = null;
        yield return PopupController.Instance.OpenCommonPopup(1).ToSafeEnumerator<IObservable<SelectType>>(
            observable => result = observable,
            ex => Debug.LogError("ポップアップ表示エラー")
        );

        result.Subscribe(selectType =>
        {
            // Only Button2 continues to the data-federation transition. Button1, Close and Button3
            // just play CommonSE2 and close the popup. Any other value throws.
            switch (selectType)
            {
                case SelectType.Button2:
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);

                    // This question closes first: the transfer's popup opens over it at once, and Close takes the top one.
                    StartCoroutine(PopupController.Instance.Close());
                    var dataFederationTransition = PopupController.Instance.GetTransition<DataFederationTransition>();
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(dataFederationTransition);
                    break;
                case SelectType.Button1:
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE2);
                    StartCoroutine(PopupController.Instance.Close());
                    break;
                case SelectType.Close:
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE2);
                    StartCoroutine(PopupController.Instance.Close());
                    break;
                case SelectType.Button3:
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE2);
                    StartCoroutine(PopupController.Instance.Close());
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(selectType), selectType, null);
            }
        }).AddTo(this);
    }

    private void SetupPageByAuthState()
    {
        // The trigger is added at run time, so its clicks cover the whole Canvas rather than a
        // single button.
        _observableEventTrigger = transform.Find("Canvas").gameObject.AddComponent<ObservableEventTrigger>();
        var authComponent = AuthComponentFactory.GetInstance();

        // メンテナンス中の遷移処理
        authComponent.State
            .Where(state => state == AuthState.ServiceUnAvailable)
            .Subscribe(state => { PageRouter.Instance.DoTransition<MaintenanceTransition>(false); })
            .AddTo(this);

        // VersionUtil.IsDeprecated() lets every auth state through, so a deprecated build still
        // enables taps, and on native apps the tap handler then shows the update prompt. The
        // subscription can fire more than once; SetupScreenTouchAction replaces its earlier
        // handler each time.
        authComponent.State
            .Where(state =>
                state == AuthState.Authenticated || state == AuthState.NoRegisterdUser || VersionUtil.IsDeprecated())
            .Subscribe(state =>
            {
                SetupScreenTouchAction();
                _state = State.AwaitingInput;
                _gameStartButton.SetActive(true);

            })
            .AddTo(this);
    }

    private void SetupScreenTouchAction()
    {
        _screenTouchDisposable?.Dispose();
        // The state filter drops taps while loading, processing or transitioning, so a tap during
        // a running chain does nothing.
        var touchObservable =
            _observableEventTrigger.OnPointerClickAsObservable().Where(_ => _state == State.AwaitingInput);
        _screenTouchDisposable = touchObservable
            .Subscribe(_ =>
            {
                // にっこりアニメーション
                if (_animator != null)
                {
                    // A tap during the transition animation only jumps to the waiting animation
                    // and is used up. A second tap is then needed to continue.
                    var IsSmileAnimationPlaying = _animator.GetCurrentAnimatorStateInfo(0).IsName("TitlePageAnimation_Transition");
                    if (IsSmileAnimationPlaying)
                    {
                        _animator.Play("TitlePageAnimation_Waiting");
                        return;
                    }
                }

                // タイトルタップ時に鳴らす音
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.TitleTap);

                // 改ざん端末判定
                if (ConfigProvider.Platform.IsNativeApp())
                {
                    // On native apps, tampering is checked before the version, so a flagged device
                    // never sees the update prompt.
                    var fraud = FraudDetection.IsInjustice();
                    if (fraud)
                    {
                        // 改ざん端末なので、ポップアップを表示してゲームを遊べなくする
                        CommonPopupUtil.Open(
                            UNAUTHORIZED_TERMINAL_POPUP_ID,
                            gameObject.transform,
                            selectType => { CommonPopupUtil.Close(gameObject.transform); });
                        return;
                    }

                    var deprecated = VersionUtil.IsDeprecated();
                    if (deprecated)
                    {
                        // 最新ではない(かつサポート切れている)のでポップアップを表示
                        Observable.ReturnUnit()
                            .OpenAndCloseCommonPopup(UPDATE_CONFIRMATION_POPUP_ID)
                            .Where(button => button == SelectType.Button3)
                            .Do(_unit => RedirectToStore())
                            .FirstOrDefault()
                            .Subscribe(_unit => { }, Debug.LogException);
                        return;
                    }
                }

                var authComponent = AuthComponentFactory.GetInstance();
                // NotAuthenticated and Failed ignore the tap, leaving the state at AwaitingInput.
                // Authenticated goes on as an existing user and NoRegisterdUser as a new one.
                switch (authComponent.State.Value)
                {
                    case AuthState.NotAuthenticated:
                        break;
                    case AuthState.Authenticated:
                        // ユーザー情報が登録済みのユーザー
                        TransitionToNextPage(false);
                        break;
                    case AuthState.Failed:
                        break;
                    case AuthState.NoRegisterdUser:
                        // まだユーザー情報を登録していないユーザー
                        TransitionToNextPage(true);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }).AddTo(this);
    }

    /// <summary>
    /// Existing users move to Processing right away. New users keep AwaitingInput while the terms
    /// and name entry are shown, so the close handler in Start and repeated taps still apply. A tap
    /// that reaches here disposes the previous chain first.
    /// </summary>
    private void TransitionToNextPage(bool isNewUser)
    {
        _transitionProcessDisposable?.Dispose();
        if (!isNewUser)
        {
            _state = State.Processing;
        }

        // Null names are dropped, the state becomes Transitioning, and the tutorial plays. First
        // takes only the first progress value. For example, if that value is not Finished,
        // PlayTutorial has already set AwaitingInput and the chain ends, so the next tap starts
        // over.
        _transitionProcessDisposable = ObtainUserName(isNewUser)
            .Where(usr => usr != null)
            .Do(_ => _state = State.Transitioning)
            .SelectMany(PlayTutorial)
            .First()
            .Subscribe(progess =>
            {
                if (progess == TutorialViewModel.Progress.Finished)
                {
                    EvaluateLoginBonusAndTransition();
                }
            });
    }

    /// <summary>
    /// Builds two branches, and only one passes its Where for a given isNewUser. The new-user
    /// branch always shows the terms and then name entry. The existing-user branch fetches the
    /// stored name and falls back to the terms and name entry only when that name is null or empty.
    /// </summary>
    private IObservable<string> ObtainUserName(bool isNewUser)
    {
        var registerUserName = Observable.Return(isNewUser)
            .Where(newUser => newUser)
            .SelectMany(_ => ShowTermsOfServiceSubPage())
            .SelectMany(_ => InputUserName())
            .Do(SingletonMonoBehaviour<AdvController>.Instance.SetPlayerNameParameter);

        var currentUserName = Observable.Return(isNewUser)
            .Where(newUser => !newUser)
            .SelectMany(_ => Program.Scripts.Components.GameUser.GameUserComponent.Instance.FindMyself())
            .Select(me => me.Name)
            .SelectMany(name =>
            {
                // Merges two filters on the same value. A non-empty name passes straight through,
                // and an empty one triggers registration instead, so exactly one of the two emits.
                return Observable.Merge(
                    Observable.Return(name).Where(username => !String.IsNullOrEmpty(username)),
                    Observable.Return(name).Where(string.IsNullOrEmpty)
                        .SelectMany(_ => ShowTermsOfServiceSubPage())
                        .SelectMany(_ => InputUserName()));
            })
            .Do(SingletonMonoBehaviour<AdvController>.Instance.SetPlayerNameParameter);

        // SetPlayerNameParameter has already received each name. This final filter still stops an
        // empty registered name from reaching the tutorial.
        return Observable.Merge(registerUserName, currentUserName)
            .Where(name => !String.IsNullOrEmpty(name));
    }

    private IObservable<string> InputUserName()
    {
        // Starts the registration popup and waits for its Open event, because the view model is
        // only found under PopupController after the popup is shown. The names it registers are
        // then emitted from OnRegistered.
        var transition = PopupController.Instance.GetTransition<NewUserRegistrationTransition>();
        SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);

        return transition.TransitionEvent
            .Where(evnt => evnt == PopupTransition.Event.Open)
            .Select(_ => PopupController.Instance.GetComponentInChildren<NewUserRegistrationViewModel>())
            .SelectMany(viewModel => viewModel.OnRegistered);
    }

    private IObservable<Unit> ShowTermsOfServiceSubPage()
    {
        // The three listed platform types skip the terms page and continue at once with a single
        // Unit. Every other platform shows the terms popup and waits for OnAccept from its view
        // model.
        switch (ConfigProvider.Platform.GetPlatformType())
        {
            case PlatformType.TORVATRAWeb:
            case PlatformType.TORVATRANative:
            case PlatformType.Editor:
                return Observable.ReturnUnit();
            default:
                var transition = PopupController.Instance.GetTransition<TermsOfServiceTransition>();
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);

                return transition.TransitionEvent
                    .Where(evnt => evnt == PopupTransition.Event.Open)
                    .Select(_ => PopupController.Instance.GetComponentInChildren<TermsOfServiceViewModel>())
                    .SelectMany(viewModel => viewModel.OnAccept);
        }
    }

    private IObservable<TutorialViewModel.Progress> PlayTutorial(string userName)
    {
        // Creates a TutorialViewModel from the fetched tutorial model and the chosen name, then
        // plays the scenario steps from the serialized TutorialScenario asset.
        return TutorialComponent.Instance.GetTutorial()
            .Select(tutorialModel => new TutorialViewModel(tutorialModel, userName))
            .SelectMany(tutorialViewModel => tutorialViewModel.PlayTutorialScenario(_tutorialScenario.Steps))
            .Do(progress => _state = progress == TutorialViewModel.Progress.Finished ? State.Transitioning : State.AwaitingInput);
    }

    private void EvaluateLoginBonusAndTransition()
    {
        // The next page depends on the login-bonus result. Null data goes to My Page after
        // TitleOfter, data is bound to LoginBonusTransition, and an error is logged and also falls
        // back to My Page.
        LoginBonusComponent.GetInstance().GetLoginBonusData()
            .StartAsCoroutine(loginBonusData =>
            {
                if (loginBonusData == null)
                {
                    //ログインボーナスなしの場合
                    var mypageTransition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<MypageTransition>();
                    mypageTransition.TitleOfter();
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(mypageTransition);
                }
                else
                {
                    var loginBonusTransition =
                        SingletonMonoBehaviour<PageRouter>.Instance
                            .GetTransition<LoginBonusTransition>();
                    loginBonusTransition.Bind(loginBonusData);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(loginBonusTransition);
                }
            }, ex =>
            {
                Debug.LogError(ex);
                //ログインボーナス取得失敗の場合
                var mypageTransition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<MypageTransition>();
                mypageTransition.TitleOfter();
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(mypageTransition);
            });
    }

    private void LoadSetting()
    {
        var settingViewModel = SettingViewModel.Instance;

    }

    public void PlayOpeningMovieJingle()
    {
        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.TitleMovieStart);
    }

    public void PlayDisplayGameStartJingle()
    {
        // オープニングムービー終了時になる音
        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.TitleGameStart);
    }

    private bool IsR18()
    {
        return false;
    }

    /// <summary>
    /// Only three platform types have an entry.
    /// </summary>
    private static readonly IDictionary<PlatformType, string> APPLICATION_STORE_LINKS =
        new Dictionary<PlatformType, string>
        {
            {
                PlatformType.TORVATRANative,
                "http://store.example/app/-/appstore/download?action=detail&content_id=CONTENT_ID& is_digital=0"
            },
            {
                PlatformType.GooglePlay,
                "market://details?id=com.example.games.unitia.tc"
            },
            {
                PlatformType.AppStore,
                "itms-apps:itunes.apple.com/jp/app/unitia-神託の使徒-終焉の女神/idAPP_STORE_ID?l=ja&ls=1&mt=8"
            }
        };

    private void RedirectToStore()
    {
        var currentPlatform = ConfigProvider.Platform.GetPlatformType();
        // The indexer throws KeyNotFoundException for a platform type without an entry in
        // APPLICATION_STORE_LINKS.
        Application.OpenURL(APPLICATION_STORE_LINKS[currentPlatform]);
    }
}
