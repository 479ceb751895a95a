/*
 * A popup view driven by PopupConfigs. Setup fills the texts, shows one button per configured
 * slot, and can place an extra prefab and hand it to a bind callback. Start wires the four buttons
 * to Select, which plays an optional sound and pushes the choice into one subject. Callers listen
 * to that subject in full or filtered to one choice. Open and Close finish after one frame with no
 * animation, and controls not assigned in the Inspector are skipped throughout.
 */
using System.Collections;
using UI.Scripts.Interfaces.Popup.CommonPopup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.CommonPopup
{
    /// <summary>
    /// The shared popup: a title, a body text, up to three buttons, a close button and an optional
    /// extra part. It reports the control the player chose.
    /// </summary>
    public class CommonPopup : Popup
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private Text _bodyText;
        [SerializeField] private Button _button1;
        [SerializeField] private Button _button2;
        [SerializeField] private Button _button3;
        [SerializeField] private Button _closeButton;
        [SerializeField] private Transform _otherPrefabParent;

        private readonly Subject<SelectType> _onSelect = new Subject<SelectType>();
        private CommonPopupSoundSettings _soundSettings;

        public string TitleText { get; private set; }

        public string BodyText { get; private set; }

        /// <summary>
        /// Runs once, when the object first becomes active, so clicks reach Select only from then
        /// on; a missing button is skipped.
        /// </summary>
        private void Start()
        {
            BindButton(_button1, SelectType.Button1);
            BindButton(_button2, SelectType.Button2);
            BindButton(_button3, SelectType.Button3);
            BindButton(_closeButton, SelectType.Close);
        }

        public void Setup(PopupConfigs config, string titleText, string bodyText, ICommonPopupFormatter formatter, CommonPopupSoundSettings soundSettings)
        {
            TitleText = titleText;
            BodyText = bodyText;
            _soundSettings = soundSettings;
            SetText(_titleText, titleText);
            SetText(_bodyText, bodyText);
            // Buttons 1 and 2 take their label from the formatter, and button 3 takes it straight
            // from its config. A null config yields a null label, which SetButton leaves
            // untouched.
            SetButton(_button1, config.Button1, config.Button1 == null ? null : formatter.GetButtonText1(config.Button1));
            SetButton(_button2, config.Button2, config.Button2 == null ? null : formatter.GetButtonText2(config.Button2));
            SetButton(_button3, config.Button3, config.Button3 == null ? null : config.Button3.Text);

            if (config.OtherPrefab == null)
            {
                return;
            }
            // Without a dedicated parent, the extra prefab goes under the popup's own transform.
            var parent = _otherPrefabParent != null ? _otherPrefabParent : transform;
            var other = Instantiate(config.OtherPrefab, parent);
            if (config.BindForOtherPrefab != null)
            {
                config.BindForOtherPrefab(other);
            }
        }

        public IObservable<SelectType> OnSelectButtonObservable()
        {
            return _onSelect;
        }

        public IObservable<SelectType> OnSelectButtonObservable(SelectType selectType)
        {
            // Filters the shared subject, so this subscriber sees only presses of that control,
            // while every choice still reaches the unfiltered stream.
            return _onSelect.Where(selected => selected == selectType);
        }

        /// <summary>
        /// Plays the sound set for the control, then reports the choice.
        /// </summary>
        public void Select(SelectType selectType)
        {
            // With no sound settings, or no sound for this control, nothing plays but the choice
            // is still emitted. A sound also needs a SoundPlayer instance to exist.
            var sound = _soundSettings == null ? null : _soundSettings.GetSelectButtonSound(selectType);
            if (sound.HasValue && SoundPlayer.Instance != null)
            {
                SoundPlayer.Instance.PlayCommonSound(sound.Value);
            }
            _onSelect.OnNext(selectType);
        }

        public override IEnumerator Open()
        {
            yield return null;
        }

        public override IEnumerator Close()
        {
            yield return null;
        }

        private void BindButton(Button button, SelectType selectType)
        {
            if (button != null)
            {
                button.OnClickAsObservable().Subscribe(_ => Select(selectType)).AddTo(this);
            }
        }

        private static void SetText(Text text, string value)
        {
            if (text != null)
            {
                text.text = value;
            }
        }

        /// <summary>
        /// A button without a config in the popup's settings is hidden.
        /// </summary>
        private static void SetButton(Button button, PopupButtonConfig config, string text)
        {
            if (button == null)
            {
                return;
            }
            button.gameObject.SetActive(config != null);
            var label = button.GetComponentInChildren<Text>();
            // A null text keeps the label already in the prefab, which is the case for every
            // hidden button here.
            if (label != null && text != null)
            {
                label.text = text;
            }
        }
    }
}
