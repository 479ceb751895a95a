/*
 * Loads a login bonus title logo sprite and drives the logo's show and hide animations. Bind
 * starts an asynchronous load. Callers poll IsTitleLogoImageLoadCompleted before showing, then
 * poll the matching completion check after each show or hide call.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.Page.LoginBonus;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.LoginBonus
{
    public class LoginBonusTitleLogoView : MonoBehaviour
    {
        [SerializeField, Header("タイトルロゴImage")]
        Image _titleLogoImage;

        [SerializeField, Header("タイトルロゴAnimator")]
        Animator _titleLogoAnimator;

        ILoginBonusTitleLogoViewModel _viewModel;

        bool _titleLogoImageLoadCompleted;

        public void Bind(ILoginBonusTitleLogoViewModel viewModel)
        {
            _viewModel = viewModel;
            LoadTitleLogoImage();
        }

        /// <summary>
        /// The flag is set when the load completes or fails, not when a sprite arrives, so a failed
        /// load still reads as completed and the image is never activated. AddTo ties the
        /// subscription to this component's lifetime.
        /// </summary>
        void LoadTitleLogoImage()
        {
            LoginBonusTitleLogoLoader.Load(_viewModel.TitleLogoImageResourceID).Subscribe(
                sprite =>
                {
                    _titleLogoImage.sprite = sprite;
                    _titleLogoImage.gameObject.SetActive(true);
                },
                ex => { _titleLogoImageLoadCompleted = true; },
                () => { _titleLogoImageLoadCompleted = true; }
            ).AddTo(this);
        }

        public bool IsTitleLogoImageLoadCompleted()
        {
            return _titleLogoImageLoadCompleted;
        }

        public void ShowTitleLogoAtAnimation()
        {
            LoginBonusAnimationUtility.SetAnimationDisplay(
                _titleLogoAnimator, true, false);
        }

        /// <summary>
        /// Showing counts as done when the helper reports the Animator waiting. Hiding, below,
        /// counts as done when it reports idling.
        /// </summary>
        public bool IsTitleLogoAnimationShowingCompleted()
        {
            return LoginBonusAnimationUtility.IsAnimationWaiting(_titleLogoAnimator);
        }

        public void HideTitleLogoAtAnimation()
        {
            LoginBonusAnimationUtility.SetAnimationDisplay(
                _titleLogoAnimator, false, false);
        }

        public bool IsTitleLogoAnimationHidingCompleted()
        {
            return LoginBonusAnimationUtility.IsAnimationIdling(_titleLogoAnimator);
        }

        public void SkipTitleLogoAnimation()
        {
            LoginBonusAnimationUtility.SkipAnimation(_titleLogoAnimator);
        }
    }
}
