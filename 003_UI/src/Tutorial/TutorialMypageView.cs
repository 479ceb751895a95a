/*
 * Drives the tutorial my-page animations for an ITutorialViewModel. Bind stores the view model,
 * reports to it once, the first time animator layer 0 is in the "Idle" state, and hooks the view
 * model's PlayPageOutAnimation event so it plays the page-out clip. OnDestroy detaches that
 * handler through the stored view model and removes render texture 0, so Bind has to run before
 * the object is destroyed.
 */
using System;
using UI.Scripts;
using UI.Scripts.Parts;
using UI.Scripts.Utils.RenderTextureNode;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace Tutorial
{
    public class TutorialMypageView : MonoBehaviour
    {
        [SerializeField] private Animator _animator;
        [SerializeField] private TutorialMypageCharacterView _characterView;
        
        private ITutorialViewModel _viewModel;

        /// <summary>
        /// ViewModelをバインドしてイベント装着する
        /// このメソッドを一番先に呼び出してバインドしておくこと
        /// </summary>
        public void Bind(ITutorialViewModel viewModel)
        {
            // Kept so that OnDestroy can detach the handler added below.
            _viewModel = viewModel;
            /// Idleステータスに遷移したら、アニメーション終了イベント発火する
            /// 発火したら、アニメーション終了イベントを通知する
            _animator.OnAnimatorMoveAsObservable()
                .Where(_ => _animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
                .First()
                .Subscribe(_ => { viewModel.NotifyPageAnimationFinished(); })
                .AddTo(this);
            
            viewModel.PlayPageOutAnimation += PlayPageOutAnimation;
        }

        /// <summary>
        /// キャラクターのフェードイン
        /// </summary>
        public void CharacterFadeInAnimation()
        {
            _characterView.FadeIn();
        }

        /// <summary>
        /// キャラクターのフェードアウト
        /// </summary>
        public void CharacterFadeOutAnimation()
        {
            _characterView.FadeOut();
        }

        /// <summary>
        /// PageOutのアニメーションを実行する
        /// </summary>
        public IObservable<Unit> PlayPageOutAnimation()
        {
            // The observable ends when the animator's PlayAsync coroutine for "MypageMain_PageOut"
            // finishes, so a subscriber can wait for the clip to end.
            return Observable.FromCoroutine(_ => _animator.PlayAsync("MypageMain_PageOut"));
        }

        private void OnDestroy()
        {
            _viewModel.PlayPageOutAnimation -= PlayPageOutAnimation;
            // レンダーテクスチャを削除する
            RenderTextureNode.RemoveRenderTexture(0);
        }
    }
}
