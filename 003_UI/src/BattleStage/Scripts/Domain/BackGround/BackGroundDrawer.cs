/*
 * Draws the battle background, either as a sprite on an Image or as a movie through a sibling
 * BattleMovieController. The choice depends on whether the resource name contains "Img" or "Mov".
 * PlayFadeAnimation loads the resource once, shares the load result, and then fades the image
 * toward the target opacity or hands playback to the movie controller. ResetFadeAnimation clears
 * the cached load, the image and the movie, so the next call loads afresh.
 */
using System;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using UniRx;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

namespace BattleStage.Scripts.Domain.BackGround
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    /// <summary>
    /// 背景描画クラス
    /// </summary>
    public class BackGroundDrawer : MonoBehaviour
    {
        private const string IMAGE_KEY = "Img";
        private const string MOVIE_KEY = "Mov";
        private static readonly Color DEFAULT_COLOR = new Color(1f, 1f, 1f, 0f);

        [SerializeField, Header("背景に描画するイメージ")]
        private Image _backGroudImage;

        private bool _isMovie;
        private BattleMovieController _battleMovieController;
        public string _resourceName;
        private Color _toImageColor;

        /// <summary>
        /// リソース読み込み完了通知のobservable
        /// </summary>
        private IConnectableObservable<Unit> _onCompleteLoadAsObservable;

        /// <summary>
        /// Holds the load connection. Replacing or clearing it disposes the previous connection,
        /// and AddTo ties it to this component's lifetime.
        /// </summary>
        private SerialDisposable _onCompleteLoadSubscription;

        private void Awake()
        {
            _battleMovieController = GetComponent<BattleMovieController>();
            _onCompleteLoadSubscription = new SerialDisposable().AddTo(this);
            _toImageColor = DEFAULT_COLOR;
        }

        /// <summary>
        /// フェードアニメーションを始める
        /// </summary>
        public IObservable<Unit> PlayFadeAnimation(string resourceName, int frameCount, float opacity)
        {
            // LoadResource must run first: building the load observable sets _isMovie, which the
            // branch below reads.
            var loadResourceObs = LoadResource(resourceName);

            if(!_isMovie)
            {
                // With t = 1, Lerp snaps the image to the previous target colour before the new
                // target alpha is set, so each fade starts where the last one ended.
                UpdateImageColor(1f);
                _toImageColor.a = opacity;
            }

            return loadResourceObs.SelectMany(_ =>
            {
                if (_isMovie)
                {
                    return _battleMovieController.Play(frameCount, opacity);
                }

                // The image fade waits one frame, then runs frameCount - 1 steps through
                // BattleHelper.PlayFramePerformance. Each step lerps the current colour toward the
                // target by the value it is passed.
                return Observable.NextFrame().SelectMany(u =>
                {
                    return Observable.FromCoroutine(cancel => BattleHelper.PlayFramePerformance(frameCount - 1, UpdateImageColor, cancel));
                });
            });
        }

        /// <summary>
        /// フェードアニメーションを初期化する。
        /// </summary>
        public void ResetFadeAnimation()
        {
            _backGroudImage.enabled = false;
            _resourceName = null;
            _toImageColor = DEFAULT_COLOR;
            _onCompleteLoadAsObservable = null;
            // Clearing the SerialDisposable disposes the current connection, so a load still in
            // progress is dropped.
            _onCompleteLoadSubscription.Disposable = null;

            if (_isMovie)
            {
                _battleMovieController.ResetMovie();
            }
            else
            {
                _backGroudImage.color = DEFAULT_COLOR;
            }
        }

        /// <summary>
        /// 背景色を更新
        /// </summary>
        private void UpdateImageColor(float t)
        {
            // The lerp starts from the current colour, not a fixed start; for example, alpha 0
            // toward 0.8 with t = 0.5 gives 0.4.
            _backGroudImage.color = Color.Lerp(_backGroudImage.color, _toImageColor, t);
        }

        /// <summary>
        /// リソースの非同期読み込み
        /// </summary>
        /// <returns>読み込み完了通知</returns>
        private IObservable<Unit> LoadResource(string resourceName)
        {
            if (_onCompleteLoadAsObservable != null)
            {
                return _onCompleteLoadAsObservable;
            }

            _resourceName = resourceName;
            // PublishLast keeps only the final value and replays it, with completion, to every
            // subscriber.
            _onCompleteLoadAsObservable = CreateLoadResourceObservable(resourceName).PublishLast();
            //Connectしておくことで、読み込み完了後に購読しても完了通知を受け取れる
            _onCompleteLoadSubscription.Disposable = _onCompleteLoadAsObservable.Connect();
            return _onCompleteLoadAsObservable;
        }

        /// <summary>
        /// リソース読み込み通知を作る
        /// </summary>
        /// <returns></returns>
        private IObservable<Unit> CreateLoadResourceObservable(string resourceName)
        {
            // "Img" is checked before "Mov", so a name containing both loads as an image. A name
            // with neither logs an error and completes at once with nothing loaded.
            if (resourceName.Contains(IMAGE_KEY))
            {
                _isMovie = false;
                return LoadImage(resourceName);
            }
            if (resourceName.Contains(MOVIE_KEY))
            {
                _isMovie = true;
                return _battleMovieController.Load(resourceName);
            }

            Debug.LogError("対応していないキーです");
            _isMovie = false;
            return Observable.ReturnUnit();
        }

        /// <summary>
        /// 画像の非同期読み込み
        /// </summary>
        /// <returns></returns>
        private IObservable<Unit> LoadImage(string resourceName)
        {
            return Observable.Create<Unit>(observer =>
            {//AssetBundleの中から、指定した名前の画像を取り出す
                // The sprite is set and the image enabled before notifying, so subscribers find it
                // in place. Disposing the load disposes this inner subscription.
                return BackGroundResourceLoader.LoadImage(resourceName).Subscribe(sprite =>
                {
                    Debug.Log(resourceName + "を読み込みました");
                    _backGroudImage.sprite = sprite;
                    _backGroudImage.enabled = true;
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                });
            });
        }
    }
}
