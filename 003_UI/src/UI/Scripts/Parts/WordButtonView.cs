/*
 * Button for one world-setting term: it shows the term name, a NEW badge until the term has been
 * seen, a voice mark when the term has voice, and a selection arrow driven by a Toggle. Clicking
 * forwards to the view model and switches the arrow on, and the NEW badge also follows the view
 * model's seen state as it changes. Bind ends by switching the arrow off, so a newly bound button
 * starts unselected.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Library;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class WordButtonView : MonoBehaviour
    {
        [SerializeField]
        [Header("世界観用語ボタン")]
        private Button _wordButton;
        [SerializeField]
        [Header("世界観用語名")]
        private Text _wordNameText;
        [SerializeField]
        [Header("Newアイコン")]
        private Image _newIconImage;
        [SerializeField]
        [Header("ボイスマークアイコン")]
        private Image _voiceMarkIconImage;
        [SerializeField]
        [Header("選択中「＞」アイコン画像")]
        private Image _singleArrowIconImage;
        [SerializeField]
        [Header("選択中「＞」アイコントグル")]
        private Toggle _singleArrowIconToggle;

        public void Bind(IWordButtonViewModel viewModel)
        {
            _wordButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickWordButton();
                _singleArrowIconToggle.isOn = true;
            }).AddTo(this);
            viewModel.IsAlreadySeenAsObservable.Subscribe(isSeen =>
            {
                _newIconImage.gameObject.SetActive(!isSeen);
            }).AddTo(this);
            _wordNameText.text = viewModel.NameText;

            ShowNewIconIfNeeded(viewModel);

            ShowVoiceMarkIconIfNeeded(viewModel);

            _singleArrowIconToggle.isOn = false;
        }

        void ShowNewIconIfNeeded(IWordButtonViewModel viewModel)
        {
            // A term already seen skips the icon load and hides the badge at once; otherwise the
            // badge appears only once its sprite has loaded.
            if (viewModel.IsAlreadySeen)
            {
                _newIconImage.gameObject.SetActive(false);
                return;
            }
            CommonIconLoader.LoadNewIconImage().Subscribe(sprite =>
            {
                _newIconImage.sprite = sprite;

                _newIconImage.gameObject.SetActive(true);
            }).AddTo(this);
        }
        void ShowVoiceMarkIconIfNeeded(IWordButtonViewModel viewModel)
        {
            // Without voice, the mark is left in its prefab state.
            if (!viewModel.HasVoice)
            {
                return;
            }
            CommonIconLoader.LoadVoiceMarkIconImage().Subscribe(sprite =>
            {
                _voiceMarkIconImage.sprite = sprite;

                _voiceMarkIconImage.gameObject.SetActive(true);
            }).AddTo(this);
        }
    }
}
