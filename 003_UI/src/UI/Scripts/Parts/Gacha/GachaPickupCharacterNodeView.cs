/*
 * Shows one pickup character's full-body image with slide animations. InitView hides the image,
 * loads the sprite by resource ID and then plays a slide-in. FadeOutAnimation plays the matching
 * slide-out: moving to the next character slides out left and in from the right, and moving back
 * does the opposite. Both go through PlayAnimationAsObservable, which cancels any animation still
 * running, so at most one plays at a time.
 */
using System;
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Gacha
{
    internal class GachaPickupCharacterNodeView : MonoBehaviour
    {
        [SerializeField]
        Image _characterBaseImage;

        IPickUpCharacterInformationViewModel _viewModel;
        IDisposable _loadCharacterDisposable;
        IDisposable _loadCharacterFaceDisposable;
        ICancelable _animationCancelable;
        private const string SLIDE_IN_RIGHT_ANIMATION = "FadeImage_SlideInRight";
        private const string SLIDE_IN_LEFT_ANIMATION = "FadeImage_SlideInLeft";
        private const string SLIDE_OUT_RIGHT_ANIMATION = "FadeImage_SlideOutRight";
        private const string SLIDE_OUT_LEFT_ANIMATION = "FadeImage_SlideOutLeft";

        public IObservable<Unit> InitView(IPickUpCharacterInformationViewModel viewModel)
        {
            _viewModel = viewModel;
            _characterBaseImage.gameObject.SetActive(false);

            return LoadAndSetCharacterImage(viewModel.IsSlideNext);
        }

        IObservable<Unit> LoadAndSetCharacterImage(bool isSlideNext)
        {
            //	呼出中の立ち絵画像の読込を破棄
            _loadCharacterDisposable?.Dispose();
            // Publish().RefCount() shares one load and animation run between the internal
            // subscription below and any caller that subscribes. The internal subscription starts
            // the load even if the caller ignores the result.
            var loadImage = MyPageCharacterImageLoader.LoadWholeCharacter(_viewModel.CharacterResourceID)
                .SelectMany(sprite =>
                {
                    _characterBaseImage.sprite = sprite;
                    var stateName = isSlideNext ? SLIDE_IN_RIGHT_ANIMATION : SLIDE_IN_LEFT_ANIMATION;
                    return PlayAnimationAsObservable(_characterBaseImage, stateName);
                })
                .Publish()
                .RefCount();

            // The subscription's lifetime is tied to the image object. A failed load logs the
            // resource ID and hides the image instead of leaving a stale sprite.
            _loadCharacterDisposable = loadImage.Subscribe(_ => { }
                                                   , ex =>
                                                   {
                                                       Debug.LogError("キャラクターの立ち絵の読み込みでエラーが発生しました resourceID = " + _viewModel.CharacterResourceID);
                                                       Debug.LogException(ex);
                                                       _characterBaseImage.gameObject.SetActive(false);
                                                   })
                                               .AddTo(_characterBaseImage);
            
            return loadImage.AsUnitObservable();
        }

        public IObservable<Unit> FadeOutAnimation(bool isSlideNext)
        {
            var stateName = isSlideNext ? SLIDE_OUT_LEFT_ANIMATION : SLIDE_OUT_RIGHT_ANIMATION;
            return PlayAnimationAsObservable(_characterBaseImage, stateName);
        }

        IObservable<Unit> PlayAnimationAsObservable(Image image, string stateName)
        {
            // 実行中のfadeアニメをキャンセル
            _animationCancelable?.Dispose();

            // The object is reactivated here because InitView hides it before loading.
            image.gameObject.SetActive(true);
            var animator = image.GetComponent<Animator>();
            // Disposing this BooleanDisposable on the next call marks the token as cancelled,
            // which is what stops the running animation. The token is replaced when this method is
            // called, not when the result is subscribed.
            _animationCancelable = new BooleanDisposable();
            CancellationToken cancel = new CancellationToken(_animationCancelable);
            // The coroutine starts only on subscription. With publishEveryYield false, the
            // observable emits once, when PlayAsync finishes.
            return Observable.FromCoroutine(_ => animator.PlayAsync(stateName, cancel), false);
        }
    }
}
