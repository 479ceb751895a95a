/*
 * Popup that asks the user for a store review. The close button and the "next time" button both
 * just start PopupController's close coroutine. The cheer button builds a store review URL for the
 * current platform, opens it, and then closes the popup the same way. Open and Close only play
 * animations and leave the object active.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage
{
    public class ReviewRequestNotificationView : Parts.Popup
    {

        /// <summary>
        /// {0} is filled by string.Format: with the application identifier for the Android URL, and
        /// with the serialized _appId for the iOS URL.
        /// </summary>
        private const string ANDROID_REVIEW_PAGE_URL = "market://details?id={0}";
        private const string IOS_REVIEW_PAGE_URL = "itms-apps://itunes.apple.com/jp/app/id{0}?mt=8&action=write-review";

        [SerializeField, Header("AppStoreのアプリID")]
        string _appId;
        [SerializeField, Header("アニメーション")]
        Animator _popupAnimation;
        [SerializeField, Header("閉じるボタン")]
        Button _closeButton;
        [SerializeField, Header("また今度ボタン")]
        Button _nextTimeButton;
        [SerializeField, Header("応援するボタン")]
        Button _cheerButton;
        
        private const string POPUP_ANIMATION_OPEN = "PopupAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "PopupAnimation_Close";

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }
        
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
        }

        private IObservable<UniRx.Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable(30);
        }

        private IObservable<UniRx.Unit> OnClickNextTimeButton()
        {
            return _nextTimeButton.OnClickAsObservable(30);
        }

        private IObservable<UniRx.Unit> OnClickCheerButton()
        {
            return _cheerButton.OnClickAsObservable(30);
        }

        void Start()
        {
            OnClickCloseButton()
            .Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            })
            .AddTo(this);
            
            OnClickNextTimeButton()
            .Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            })
            .AddTo(this);
            
            OnClickCheerButton()
            .Subscribe(_ => {
                var url = string.Format(ANDROID_REVIEW_PAGE_URL, Application.identifier);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    url = string.Format(IOS_REVIEW_PAGE_URL, _appId);
                }
                // The URL is opened before the close starts, so the popup closes whether or not
                // the store page could be shown.
                Application.OpenURL(url);
                PopupController.Instance.CloseStartAsCoroutine();
            })
            .AddTo(this);
        }

        
    }
}
