/*
 * Shows one stamp in a picker. It loads the stamp sprite by its image ID and keeps the selection
 * frame in step with the view model's IsSelectedStamp. Taps are reported back through
 * OnClickStamp(true), and every subscription is tied to this GameObject's lifetime.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Common
{
    public class StampView : MonoBehaviour
    {
        /// <summary>
        /// スタンプ画像
        /// </summary>
        [SerializeField]
        private Image _stampImage = default;

        /// <summary>
        /// 選択中のスタンプかどうかを管理する枠画像
        /// </summary>
        [SerializeField]
        private Image _selectedImage = default;

        /// <summary>
        /// 入力イベント検知オブジェクト
        /// </summary>
        [SerializeField]
        private InputActionEventTrigger _eventTrigger = default;

        /// <summary>
        /// スタンプのView
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(IStampViewModel viewModel)
        {
            // The image is activated before the sprite arrives, so it can show empty until the
            // load emits.
            _stampImage.gameObject.SetActive(true);
            // Sets the frame from the current selection so it is right before any change arrives.
            _selectedImage.gameObject.SetActive(viewModel.IsSelectedStamp.Value);

            // スタンプの画像生成
            StampLoader.Load(viewModel.StampImageID).Subscribe(sprite =>
            {
                _stampImage.sprite = sprite;
            }).AddTo(this);

            // Later selection changes toggle the frame directly.
            viewModel.IsSelectedStamp.Subscribe(_selectedImage.gameObject.SetActive).AddTo(this);

            // スタンプがタップされた際の処理
            _eventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Subscribe(_ => viewModel.OnClickStamp(true))
                .AddTo(this);
        }
    }
}
