/*
 * Shows one page's message body and speaker name in two Text fields, and keeps the bound view
 * model so it can tell whether the next page's name differs.
 */
using UI.Scripts.Interfaces.MessageWindow;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.MessageWindow
{
    public class MessageWindowBaseView : MonoBehaviour
    {
        [SerializeField]
        [Header("メッセージ本文Text")]
        private Text _messageBodyText;

        [SerializeField]
        [Header("キャラクター名称Text")]
        private Text _characterNameText;

        private IMessageWindowBaseViewModel _viewModel;

        public void Bind(IMessageWindowBaseViewModel viewModel)
        {
            _viewModel = viewModel;
            _messageBodyText.text = viewModel.MessageBody;
            _characterNameText.text = viewModel.CharacterName;
        }

        public bool IsCharacterNameDisplayChanging(IMessageWindowBaseViewModel nextBaseViewModel)
        {
            // Both absent counts as no change and exactly one absent counts as a change;
            // otherwise, names that differ by CompareTo count as a change.
            if (_viewModel == null && nextBaseViewModel == null)
            {
                return false;
            }

            if (_viewModel == null || nextBaseViewModel == null)
            {
                return true;
            }

            return _viewModel.CharacterName.CompareTo(nextBaseViewModel.CharacterName) != 0;
        }
    }
}
