/*
 * Binds the chat screen's bottom message bar to its view model. The send button is enabled only
 * while the input holds text, and stamp and send clicks are forwarded to the view model. Every
 * edit passes through the line-feed check and is pushed back as the chat text, and a successful
 * send clears the input. Stamp clicks are also rebroadcast through OnClickStampButtonObservable so
 * other views can react. All subscriptions are tied to this GameObject and end when it is
 * destroyed.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Common
{
	/// <summary>
	/// チャット画面下部のメッセージ欄View
	/// </summary>
	public class MessagePlateView : MonoBehaviour
	{
		/// <summary>
		/// スタンプボタン
		/// </summary>
		[SerializeField]
		private Button _stampButton;

		/// <summary>
		/// 入力テキスト
		/// </summary>
		[SerializeField]
		private WebGLNativeInputField _inputField;

		/// <summary>
		/// プレースホルダーテキスト
		/// </summary>
		[SerializeField]
		private Text _placeholderText;

		/// <summary>
		/// チャット欄に表示されている文言
		/// </summary>
		[SerializeField]
		private Text _chatInputText;

		/// <summary>
		/// 送信ボタン
		/// </summary>
		[SerializeField]
		private Button _sendingButton;

		/// <summary>
		/// OnClickStampButton発火時に通知するSubject
		/// </summary>
		private readonly Subject<Unit> _onClickStampButtonSubject = new Subject<Unit>();

		/// <summary>
		/// スタンプボタンをクリックされた時のイベント
		/// </summary>
		public IObservable<Unit> OnClickStampButtonObservable { get { return _onClickStampButtonSubject; } }

        /// <summary>
        /// チャット入力欄のView
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        public void Bind(IMessagePlateViewModel viewModel)
        {
            // Sets the starting enabled state from the view model's current text; for example, a
            // null or empty text disables the button.
            _sendingButton.interactable = !string.IsNullOrEmpty(viewModel.InputChatText.Value);
            // The view model is told first, then the subject notifies outside subscribers; each
            // Bind call adds another set of these subscriptions.
            _stampButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickStampButton();
                _onClickStampButtonSubject.OnNext(Unit.Default);
            }).AddTo(this);
            _sendingButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickSendingButton()).AddTo(this);
	        _inputField.OnValueChangedAsObservable().Subscribe(value =>
			{
                _sendingButton.interactable = !string.IsNullOrEmpty(value);
				// The ReplaceInputLinefeed check must run before the text is read, and that
				// component has to sit on the input field's GameObject.
				_inputField.GetComponent<ReplaceInputLinefeed>().Check();
				// Reads _inputField.text rather than value, so whatever the check changed is what
				// reaches the view model.
				viewModel.UpdateChatText(_inputField.text);
			}).AddTo(this);

            viewModel.SendMessageSuccess.Subscribe(_ =>
            {
                // Only SendMessageSuccess clears the input; pressing send alone leaves the text in
                // place until the view model reports success.
                _inputField.text = string.Empty;
            }).AddTo(this);
        }
	}
}
