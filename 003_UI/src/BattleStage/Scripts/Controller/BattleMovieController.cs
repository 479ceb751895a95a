/*
 * Plays a looping background movie through the VideoPlayer on this object. Load fetches the clip
 * by asset name and completes once it is assigned, Play fades the movie in over a number of
 * frames, and ResetMovie hides and stops it. Play starts whatever clip is currently assigned, so
 * Load needs to finish first.
 */
using System.Collections;
using BattleStage.Scripts.Domain.BackGround;
using UniRx;
using UnityEngine;
using UnityEngine.Video;

namespace BattleStage.Scripts.Controller
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class BattleMovieController : MonoBehaviour
    {
        private VideoPlayer _videoPlayer;

        private void Awake()
        {
            _videoPlayer = GetComponent<VideoPlayer>();
        }

        /// <summary>
        /// Emits one value and completes once the clip is assigned and set to loop; the loader
        /// subscription is tied to this component.
        /// </summary>
        public IObservable<Unit> Load(string assetName)
        {
            return Observable.Create<Unit>(observer =>
            {
                BackGroundResourceLoader.LoadMovie(assetName)
                    .Subscribe(movie =>
                        {
                            _videoPlayer.clip = movie;
                            _videoPlayer.isLooping = true;
                            observer.OnNext(Unit.Default);
                            observer.OnCompleted();
                        }
                    ).AddTo(this);

                // The returned disposable only logs the asset name when the subscription is
                // disposed.
                return Disposable.Create(() => Debug.Log(assetName + "を読み込みました"));
            });
        }

        public IObservable<Unit> Play(int frameCount, float opacity)
        {
            // Disposing the subscription cancels the coroutine, which then hides and stops the
            // movie.
            return Observable.FromCoroutine(cancellationToken => UpdateMovie(frameCount, opacity, cancellationToken));
        }

        public void ResetMovie()
        {
            _videoPlayer.targetCameraAlpha = 0;
            _videoPlayer.Stop();
        }

        private IEnumerator UpdateMovie(int frameCount, float opacity, CancellationToken cancellationToken)
        {
            var originalAlpha = 0f;
            _videoPlayer.Play();
            for (var time = 0; time <= frameCount; time++)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    ResetMovie();
                    yield break;
                }

                // Alpha always starts from 0. With frameCount 30 and opacity 0.8, frame 15 gives
                // 0.4, and the loop runs frames 0 through 30 inclusive.
                _videoPlayer.targetCameraAlpha = Mathf.Lerp(originalAlpha, opacity, (float)time / frameCount);
                yield return null;
            }

            // The movie keeps looping at the target opacity once the fade finishes.
            _videoPlayer.targetCameraAlpha = opacity;
        }
    }
}
