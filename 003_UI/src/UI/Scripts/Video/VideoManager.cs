/*
 * Plays a movie through the CRIPlayer on the same GameObject and returns an observable that
 * completes when the movie ends or the skip button is clicked. A static flag, set in Start and
 * cleared in OnDestroy, signals readiness through OnInitialized. Instance points to the most
 * recently awakened manager.
 */
using UI.Scripts.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Video
{
    /// <summary>
    /// アプリ起動時などに使う動画再生の管理クラス
    /// </summary>
    public class VideoManager : MonoBehaviour
    {
        private static ReactiveProperty<bool> _initialized = new ReactiveProperty<bool>(false);
        /// <summary>
        /// ReactiveProperty replays its current value, so a subscriber added after Start is
        /// notified at once.
        /// </summary>
        public static IObservable<Unit> OnInitialized = _initialized.Where(initialized => initialized).Select(_ => Unit.Default);

        [SerializeField]
        private Button _skipButton = null;

        private CRIPlayer _videoPlayer;
        private ReactiveProperty<bool> _isFinished;

        public static VideoManager Instance {get; private set;} 
        void Awake()
        {
            Instance = this;
        }

        void Start()
        {            
            _videoPlayer = gameObject.GetComponent<CRIPlayer>();
            
            _videoPlayer.OnPlayEnd.Subscribe(_ => PlayVideoFinished(_videoPlayer));
            _initialized.Value = true;
        }

        void OnDestroy()
        {
            Instance = null;
            _initialized.Value = false;
        }

        /// <summary>
        /// 再生する動画のファイル名を指定する
        /// </summary>
        public IObservable<Unit> Play(string name)
        {
            // SetFileName ignores the name if the CRIPlayer already has one, and the earlier file
            // plays instead.
            _videoPlayer.SetFileName(name);
            return Play();
        }

        /// <summary>
        /// setfilepath済みのものを再生
        /// </summary>
        private IObservable<Unit> Play()
        {
            _isFinished = new ReactiveProperty<bool>(false);
            _videoPlayer.Play();
            // First completes on whichever source fires first. Because _isFinished replays true,
            // subscribing after the end still completes. The skip button must be assigned, and
            // clicking it does not stop the movie.
            return Observable.Merge(_isFinished.Where(isFinished => isFinished).AsUnitObservable(),
                _skipButton.OnClickAsObservable()).First();
        }

        /// <summary>
        /// 動画終了時の処理
        /// </summary>
        private void PlayVideoFinished(CRIPlayer videoplayer)
        {
            if(_isFinished == null)
            {
                return;
            }

            _isFinished.Value = true;
        }
    }
}
