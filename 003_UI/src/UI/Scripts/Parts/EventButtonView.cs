/*
 * Passes each view model emitted by Watch to the inner ButtonView and logs any error.
 */
using UI.Scripts.Interfaces.Parts;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// イベント画面のボタンビュー
    /// </summary>
    public class EventButtonView : MonoBehaviour
    {
        [SerializeField, Header("ボタンのビューコンポーネント")]
        ButtonView _eventButton;

        public void Bind(IEventButtonViewModel viewModel)
        {
            // The subscription ends when this GameObject is destroyed.
            viewModel.Watch()
                .Subscribe(UpdateView, Debug.LogError)
                .AddTo(this);
        }

        void UpdateView(IEventButtonViewModel viewModel)
        {
            _eventButton.Bind(viewModel.EventButton);
        }
    }
}
