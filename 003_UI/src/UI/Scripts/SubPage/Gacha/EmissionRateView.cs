/*
 * Popup showing a gacha's emission rates: a banner, an overall rate image and a per-item rate
 * image. Bind passes each ImageView a view model together with a loader method. The close button
 * is subscribed in Start and closes all popups through PopupController.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;


namespace UI.Scripts.SubPage.Gacha {
    public class EmissionRateView : Parts.Popup {
        [SerializeField, Header ("アニメーション")]
        private Animator _popupAnimation;

        [SerializeField, Header ("閉じるボタン")]
        private UnityEngine.UI.Button _closeButton;

        [SerializeField, Header ("ガチャバナーの画像")]
        private ImageView _gachaBanner;

        [SerializeField, Header ("提供割合画像")]
        private ImageView _emissionRateImageView;

        [SerializeField, Header ("出現物毎の提供割合画像")]
        private ImageView _detailedEmissionRateImageView;

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        public void Bind(IEmissionRateViewModel viewModel){
            // Both rate images share the same EmissionRateImage view model, so the loader passed
            // in decides which image is fetched for that one resource ID.
            _emissionRateImageView.Bind (viewModel.EmissionRateImage, EmissionRateImageLoader.LoadEmissionRates);
            _detailedEmissionRateImageView.Bind (viewModel.EmissionRateImage, EmissionRateImageLoader.LoadDetailedEmissionRates);
            _gachaBanner.Bind (viewModel.BannerResourceImage, BannerLoader.Load);
        }

        public override IEnumerator Open (){
            yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close (){
            // Close plays the animation only and does not deactivate the GameObject.
            yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_CLOSE);
        }

        void Start (){
            _closeButton.OnClickAsObservable ()
                .Subscribe (_ => PopupController.Instance.CloseAllStartAsCoroutine ())
                .AddTo (this);
        }
    }
}
