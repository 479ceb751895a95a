/*
 * Shows an event banner and forwards clicks on it to its view model. Bind stores the view model in
 * a ReactiveProperty. The subscription made in Start runs Initialize for each distinct non-null
 * value, so Bind may come before or after Start.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Notice;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UI.Scripts.Parts.Notice
{
    public class EventBannarView : MonoBehaviour
    {
        [SerializeField, Header("イベントバナー")] private Image _eventBannar;
        [SerializeField, Header("InputActionEventTrigger")] private InputActionEventTrigger _eventTrigger;

        private readonly ReactiveProperty<IEventBannarViewModel>
            _viewModel = new ReactiveProperty<IEventBannarViewModel>();

        public void Bind(IEventBannarViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(IEventBannarViewModel viewModel)
        {
            // The banner loads asynchronously by resource ID, and the image is shown only once the
            // sprite arrives.
            BannerLoader.Load(viewModel.ResourceID).Subscribe(sprite =>
            {
                _eventBannar.sprite = sprite;
                _eventBannar.gameObject.SetActive(true);
            }).AddTo(this);

            // Clicks come from the InputActionEventTrigger rather than a Button component.
            _eventTrigger.OnInputActionAsObservable(InputActionType.Click)
                         .Subscribe(_ =>
                          {
                              viewModel.OnClick();
                          })
                         .AddTo(this);
        }

        /// <summary>
        /// Startメソッド
        /// </summary>
        private void Start()
        {
            _viewModel.Where(x => x != null)
                      .Subscribe(Initialize)
                      .AddTo(this);
        }
    }
}
