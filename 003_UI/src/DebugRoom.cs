/*
 * Wires a debug panel's buttons and input field to developer actions in Start, each subscription
 * tied to this component's lifetime through AddTo. Four tutorial buttons feed a single merged
 * stream that saves a progress value while a loading overlay is shown. Other buttons clear the
 * AssetBundle cache, unload loaded bundles, jump to the quest or arena pages, or open the download
 * page in slow mode. The credential button uses a two-click confirmation whose state lives in a
 * flag and the button's own colour and label, which OnDisable puts back.
 */
using System;
using System.Collections;
using AssetBundles;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UI.Scripts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Top;
using UI.Scripts.Page;
using UI.Scripts.PageTransitions.Arena;
using UI.Scripts.PageTransitions.Quest;
using UI.Scripts.PageTransitions.Top;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UI.Scripts.Utils;


public class DebugRoom : MonoBehaviour
{
    public DebugRoomController Controller;
    
    /// <summary>
    /// Every button and field below must be assigned in the Inspector, because Start and OnDisable
    /// use them without null checks.
    /// </summary>
    [SerializeField] private Button _cacheClearButton;
    [SerializeField] private Button _unloadAssetBundleButton;
    [SerializeField] private Button _showDownloadPageSlowlyButton;
    [SerializeField] private Button _deleteCredentialButton;
    [SerializeField] private Button _transitionQuestButton;
    [SerializeField] private Button _unlockArenaButtonButton;
    [SerializeField] private Button _skipTutorialButton;
    [SerializeField] private Button _resetTutorialButton;
    [SerializeField] private Button _setTutorialBattle1Button;
    [SerializeField] private Button _setTutorialBattle2Button;

    [SerializeField] private InputField _changeApiEndPointInputField;
    [SerializeField] private Button _changeApiEndPointButton;
    
    /// <summary>
    /// Holds the latest text typed into the endpoint input field, updated on every keystroke.
    /// </summary>
    private string _enviroment;
    
    /// <summary>
    /// True after the first credential-button click; the next click deletes the file.
    /// </summary>
    private bool _deleteCredentialConfirmed;

    private void Start()
    {
        // Each click becomes a progress string, and SelectMany starts one save per click.
        // UpdateTutorialProgress catches its own errors, so a failed save does not end this merged
        // stream and later clicks still work.
        Observable.Merge(
            _skipTutorialButton.OnClickAsObservable().Select(_ => "end"),
            _resetTutorialButton.OnClickAsObservable().Select(_ => "start"),
            _setTutorialBattle1Button.OnClickAsObservable().Select(_ => "battle_1"),
            _setTutorialBattle2Button.OnClickAsObservable().Select(_ => "battle_2"))
            .SelectMany(str => UpdateTutorialProgress(str))
            .Subscribe(_ => {}, Debug.LogError)
            .AddTo(this);

        _unloadAssetBundleButton
            .OnClickAsObservable()
            .Subscribe(x => AssetBundleManager.UnloadLoadedAssetBundles())
            .AddTo(this);

        _cacheClearButton
            .OnClickAsObservable()
            .Subscribe(_ => CacheClear())
            .AddTo(this);

        _showDownloadPageSlowlyButton
            .OnPointerClickAsObservable()
            .Subscribe(_ =>
            {
                // The transition has to start before the coroutine runs, because the coroutine
                // reads this transition's PageInstance.
                SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<DownloadTransition>(false);
                StartCoroutine(SlowDownloadPage());
            })
            .AddTo(this);

        _deleteCredentialButton
            .OnPointerClickAsObservable()
            .Subscribe(_ => { DeleteCredential(); })
            .AddTo(this);
        
        _transitionQuestButton
            .OnPointerClickAsObservable()
            .Subscribe(_ =>
            {
                SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<QuestMainTransition>(false);
            })
            .AddTo(this);
            
        _unlockArenaButtonButton
            .OnClickAsObservable()
            .Subscribe(_ => { UnlockArenaButtonButton(); })
            .AddTo(this);
        
        _changeApiEndPointInputField
            .OnValueChangedAsObservable()
            .Subscribe(input =>
            {
                _enviroment = input;
            })
            .AddTo(this);
    }

    private IObservable<Unit> UpdateTutorialProgress(string progress)
    {
        // Loading overlay stays up until Persist emits or fails; errors are logged and swallowed.
        var loadObject = LoadingShortTransition.StartLoading(true);
        // The progress value is set on a new model and saved by Persist; the result value itself
        // is ignored.
        var model = new Tutorial.TutorialModel(String.Empty);
        model.Progress = progress;
        // The overlay is closed on both success and error, so a failed save does not leave it
        // stuck on screen.
        return model.Persist().AsUnitObservable().Do(_ =>
        {
            LoadingShortTransition.EndLoading(loadObject);
        }, ex =>
        {
            LoadingShortTransition.EndLoading(loadObject);
        }).Catch<Unit, Exception>(ex =>
        {
            Debug.LogError(ex);
            return Observable.Empty<Unit>();
        });
    }

    private void UnlockArenaButtonButton()
    {
        SceneDirector.LoadOutGameScene<ArenaMainTransition>();
    }

    private void CacheClear()
    {
        Caching.ClearCache();
    }

    private IEnumerator SlowDownloadPage()
    {
        // Clears the cache before the download page is checked.
        CacheClear();
        DownloadTransition transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<DownloadTransition>();
        while (transition.PageInstance == null) yield return null;//ページが出来上がるのを待つ
        
        DownloadView downloadView = transition.PageInstance.GetComponent<DownloadView>();
        downloadView.SlowDownload(true);
    }
    /// <summary>
    /// First click only arms the action: the button turns red and shows a confirmation label.
    /// Second click deletes the file and shows a done label. The flag stays true, so later clicks
    /// delete again without asking until OnDisable resets it.
    /// </summary>
    private void DeleteCredential()
    {
        if (!_deleteCredentialConfirmed)
        {
            _deleteCredentialButton.gameObject.GetComponent<Image>().color = Color.red;
            // The label is looked up as a child object named "Text"; renaming that child breaks
            // this line and the ones below.
            _deleteCredentialButton.transform.Find("Text").GetComponent<Text>().text = "本当に削除しますか？";
            _deleteCredentialConfirmed = true;
            return;
        }

        var credentialFilePath = Application.persistentDataPath + "/credential";
        // File.Delete does not throw when the file is already missing, so repeated confirmed
        // clicks are harmless.
        System.IO.File.Delete(credentialFilePath);
        _deleteCredentialButton.gameObject.GetComponent<Image>().color = Color.white;
        _deleteCredentialButton.transform.Find("Text").GetComponent<Text>().text = "削除しました";
    }

    /// <summary>
    /// Hiding the panel disarms the confirmation and restores the default label, so the next visit
    /// needs two clicks again.
    /// </summary>
    private void OnDisable()
    {
        _deleteCredentialButton.gameObject.GetComponent<Image>().color = Color.white;
        _deleteCredentialButton.transform.Find("Text").GetComponent<Text>().text = "アカウントを初期化（アプリ版限定）";
        _deleteCredentialConfirmed = false;
    }
}
