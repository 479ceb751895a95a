/*
 * Button that shows its own Unity button while the view model is enabled and swaps in a
 * greyed-out, already-unlocked button otherwise, so one of the two is active after Bind.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.LimitedQuest {
    public class LockButtonView : ButtonView {
        [SerializeField]
        [Header("すでに開放されているグレーアウトされた開放ボタンのUnityのボタンコンポーネント")]
        private Button _unlockedButton;
        
        public void Bind(UI.Scripts.Interfaces.Parts.IButtonViewModel viewModel) {
            base.Bind(viewModel);
            _button.gameObject.SetActive(viewModel.IsEnabled);
            _unlockedButton.gameObject.SetActive(!viewModel.IsEnabled);
        }
    }
}
