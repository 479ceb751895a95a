/*
 * Runs the new-user registration popup. Start wires the OK and close clicks of the
 * NewUserRegistration component on the same object. OK plays a sound and starts a coroutine that
 * registers the entered name, re-authenticates, and then closes all popups. The name is published
 * through OnRegistered only after both steps succeed. If either step fails, loading ends, OK is
 * re-enabled and the error is logged.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using Program.Scripts.Controllers;
using Program.Scripts.Domains.Auth.User;
using Program.Scripts.Components.Auth.User;
using Program.Scripts.Utils;
using UI.Scripts.PageTransitions;

public class NewUserRegistrationViewModel : MonoBehaviour
{
    /// <summary>
    /// Starts empty and is set only after registration and re-authentication both succeed, which is
    /// why OnRegistered filters out empty values.
    /// </summary>
    private IReactiveProperty<string> _name;

    private NewUserRegistration _popup;

    IAuthUserComponent _authUserComponent;

    void Start()
    {
        _popup = gameObject.GetComponent<NewUserRegistration>();
        _popup.OnClickOkAsObservable()
            .Subscribe(NewUserRegister)
            .AddTo(this);
        _popup.OnClickCloseAsObservable()
            .Subscribe(CloseSelf)
            .AddTo(this);


        _authUserComponent = AuthUserComponentFactory.GetInstance();

        _name = new ReactiveProperty<string>(string.Empty);

    }

    /// <summary>
    /// _name is assigned only in Start, so read this after Start has run.
    /// </summary>
    public IObservable<string> OnRegistered
    {
        get
        {
            return _name
                .Where(name => !string.IsNullOrEmpty(name));
        }
    }


    private void NewUserRegister(UniRx.Unit unit)
    {
        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
        StartCoroutine(RegisterRequest());
    }

    // 登録処理
    private IEnumerator RegisterRequest()
    {

        LoadingShortTransition.StartLoading(true);
        // OK stays disabled while the request runs, so a second click cannot start an overlapping
        // registration coroutine.
        _popup.SetOkButtonActive(false);

        var name = _popup.GetInputName();

        // ユーザー作成
        yield return _authUserComponent.RegisterUser(name);
        // A null User after RegisterUser finishes is how failure is detected.
        User user = _authUserComponent.User;

        if (user == null)
        {
            LoadingShortTransition.EndLoading(null);
            _popup.SetOkButtonActive(true);
            Debug.LogError("ユーザー登録失敗");
            yield break;
        }


        // 再度認証処理 ローカルのIDが変わるので新しいセーブ情報を取りに行く
        bool authFinished = false;
        // authFinished is set on both error and completion, so the wait below ends even if
        // authentication fails. The loop also ends as soon as IsAuthenticated turns true.
        SingletonMonoBehaviour<AuthController>.Instance.Authenticate()
            .Subscribe(_ => { }, ex => authFinished = true, () => authFinished = true)
            .AddTo(this);

        while(!SingletonMonoBehaviour<AuthController>.Instance.IsAuthenticated() && !authFinished)
        {
            yield return null;
        }

        // Checked again because the loop can end on error or completion without authentication
        // having succeeded.
        if (!SingletonMonoBehaviour<AuthController>.Instance.IsAuthenticated())
        {
            LoadingShortTransition.EndLoading(null);
            _popup.SetOkButtonActive(true);
            Debug.LogError("再認証失敗");
            yield break;
        }

        // ローディング終了
        LoadingShortTransition.EndLoading(null);
        _popup.SetOkButtonActive(true);

        // Setting the name here is what makes OnRegistered emit to its subscribers.
        _name.Value = name;

        // ニックネーム入力ポップアップを閉じる
        PopupController.Instance.CloseAllStartAsCoroutine();
    }

    private void CloseSelf(UniRx.Unit unit)
    {
        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE2);
        // Close runs as a coroutine wrapped in an observable, and AddTo ties that subscription to
        // this component's lifetime.
        UniRx.IObservable<UniRx.Unit> observable = UniRx.Observable.FromCoroutine(PopupController.Instance.Close);
        observable.Subscribe().AddTo(this);
    }

}
