/*
 * Builds the stamp message plate. Bind instantiates the stamp slide list under the factory node
 * and binds it, keeps the send button disabled until a stamp is selected, and wires the chat and
 * send buttons to the view model. Chat-button clicks are also re-emitted on
 * OnClickChatButtonObservable for other listeners.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Common
{
    public class MessagePlateStampView : MonoBehaviour
    {
        [SerializeField] private SlideListStamp5W2HView _slideListStamp5W2HView;

        [SerializeField] private Button _chatButton;
        [SerializeField] private Button _sendingButton;

        [SerializeField] private NodeFactory _slideListStampPartsNode;

        private readonly Subject<Unit> _onClickChatButtonSubject = new Subject<Unit>();
        public IObservable<Unit> OnClickChatButtonObservable => _onClickChatButtonSubject;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(IMessagePlateStampViewModel viewModel)
        {
            // スライドリストの描出
            var prefab = Instantiate(_slideListStamp5W2HView, _slideListStampPartsNode.transform, false);
            prefab.Bind(viewModel.SlideListStampViewModel);

            _sendingButton.interactable = false;

            // Checked again on every stamp click, so a click that leaves no stamp selected turns
            // sending off again.
            viewModel.SlideListStampViewModel.OnClickStampObservable.Subscribe(_ =>
                _sendingButton.interactable = viewModel.SlideListStampViewModel.SelectedStampViewModel != null)
                .AddTo(this);

            _chatButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickChatButton(); // 打つ画面を開く
                // Emitted after the view-model call, so listeners see the click only after the
                // chat screen has been asked to open.
                _onClickChatButtonSubject.OnNext(Unit.Default); // スライドリストで選択を消す
            }).AddTo(this);

            _sendingButton.OnClickAsObservable().Subscribe(_ =>
                viewModel.OnClickSendingButton()).AddTo(this);
        }
    }
}
