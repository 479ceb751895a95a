/*
 * Shows the large visual for the selected notice and reports clicks on it. Bind records the view
 * model and cancels any image load still running. It then picks a loader by the notice's image
 * type and assigns the resulting sprite to one shared Image, activating that Image when the sprite
 * arrives. Because the loads share one SerialDisposable, only the latest Bind can set the sprite.
 * OnClickAsObservable filters the input trigger down to clicks and maps each click to the
 * AnnounceID of whichever view model is bound at that moment.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.UIEnum;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Infomation
{
    public class InformationVisualView : MonoBehaviour
    {
        [HeaderAttribute("ガチャイメージ画像")]
        [SerializeField]
        //ガチャイメージ画像
        private Image _informationImage = null;
        
        //クリックイベント
        [SerializeField]
        private UI.Scripts.Common.InputActionEventTrigger _inputActionEventTrigger = null;
        /// <summary>
        /// The click stream reads this at click time, so a click after a rebind reports the newer
        /// notice.
        /// </summary>
        private IInformationVisualViewModel _viewModel;
        /// <summary>
        /// Holds at most one active image load. Assigning a new value disposes the old one.
        /// </summary>
        private readonly SerialDisposable _imageLoadDisposable = new SerialDisposable();

        /// <summary>
        /// バインド
        /// </summary>
        public void Bind(IInformationVisualViewModel viewModel)
        {
            _viewModel = viewModel;
            // Each Bind replaces the previous load subscription, so an older, slower load cannot
            // overwrite the newer sprite.
            _imageLoadDisposable.Disposable = null;
            // No case matches an unlisted image type, so nothing loads and the previously shown
            // sprite stays.
            switch (viewModel.ImageType)
            {
                case NoticeImageType.Gacha:
                    GachaImage(viewModel.ResourceImageID);
                    break;
                case NoticeImageType.Info:
                    NoticeImage(viewModel.ResourceImageID);
                    break;
                case NoticeImageType.Shop:
                    ShopImage(viewModel.ResourceImageID);
                    break;
                case NoticeImageType.Event:
                    // The Event case goes to a method with an empty body, so it also leaves the
                    // current sprite in place.
                    EventImage(viewModel.ResourceImageID);
                    break;
            }
        }
        
        /// <summary>
        /// クリックのObservableStream
        /// </summary>
        /// <returns>Observable</returns>
        public IObservable<int> OnClickAsObservable()
        {
            // Select runs per click, not at subscription, which is why a subscriber sees the
            // current AnnounceID.
            return _inputActionEventTrigger.OnInputActionAsObservable(10)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Select(_ => _viewModel.AnnounceID);
        }
    
        /// <summary>
        /// ガチャイメージ画像のBind
        /// </summary>
        private void GachaImage(string resourceId)
        {
            // Assigning to the SerialDisposable cancels any earlier load. AddTo additionally ends
            // this load when the GameObject is destroyed.
            _imageLoadDisposable.Disposable = GachaImageLoader.LoadImage(resourceId)
                .Subscribe(sprite =>
                {
                    _informationImage.sprite = sprite;
                    _informationImage.gameObject.SetActive(true);
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// ショップイメージ画像のBind
        /// </summary>
        private void ShopImage(string resourceId)
        {
            // Follows the same pattern as the gacha load, using the shop loader.
            _imageLoadDisposable.Disposable = ShopImageLoader.LoadImage(resourceId)
                .Subscribe(sprite =>
                {
                    _informationImage.sprite = sprite;
                    _informationImage.gameObject.SetActive(true);
                })
                .AddTo(this);
        }
        
        private void NoticeImage(string resourceId)
        {
            // Follows the same pattern, using the notice loader.
            _imageLoadDisposable.Disposable = NoticeImageLoader.LoadImage(resourceId)
                .Subscribe(sprite =>
                {
                    _informationImage.sprite = sprite;
                    _informationImage.gameObject.SetActive(true);
                })
                .AddTo(this);
        }
        
        /// <summary>
        /// The method does nothing, so event visuals keep whatever sprite was shown before.
        /// </summary>
        private void EventImage(string resourceId)
        {
        }
    }
}
