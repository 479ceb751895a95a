using System.Collections;
using UI.Scripts.Interfaces.Popup.CommonPopup;
using UI.Scripts.Popup.CommonPopup;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// A popup made from the shared common popup prefab and filled from its config, known to the
    /// popup controller by its ID.
    /// </summary>
    public class CommonPopupTransition : PopupTransition
    {
        [SerializeField]
        private PopupConfigs _config = new PopupConfigs();

        private ICommonPopupFormatter _formatter = new DefaultFormatter();
        private readonly CommonPopupSoundSettings _soundSettings = new CommonPopupSoundSettings();
        private object[] _bodyTextArgs;
        private object[] _titleTextArgs;

        public int ID
        {
            get { return _config.Id; }
            set { _config.Id = value; }
        }

        public PopupConfigs Config
        {
            get { return _config; }
        }

        public ICommonPopupFormatter Formatter
        {
            get { return _formatter; }
            set { _formatter = value ?? new DefaultFormatter(); }
        }

        public CommonPopupSoundSettings SoundSettings
        {
            get { return _soundSettings; }
        }

        /// <summary>
        /// The body text of the config is a format; these fill its placeholders at the next open.
        /// </summary>
        public void SetBodyText(params object[] args)
        {
            _bodyTextArgs = args;
        }

        public void FormatBodyText(params object[] args)
        {
            SetBodyText(args);
        }

        /// <summary>
        /// As SetBodyText, for the title.
        /// </summary>
        public void FormatTitleText(params object[] args)
        {
            _titleTextArgs = args;
        }

        /// <summary>
        /// How many of the popup's buttons have a prefab.
        /// </summary>
        public int GetButtonNum()
        {
            var count = 0;
            foreach (var button in new[] { _config.Button1, _config.Button2, _config.Button3 })
            {
                if (button != null && button.ButtonPrefab != null)
                {
                    count++;
                }
            }
            return count;
        }

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        /// <summary>
        /// Without the prefab's popup component, one is added so the popup still works.
        /// </summary>
        public override void InstantiatePage(Transform parent)
        {
            base.InstantiatePage(parent);
            if (_pageInstance.GetComponent<Parts.CommonPopup.CommonPopup>() == null)
            {
                _pageInstance.AddComponent<Parts.CommonPopup.CommonPopup>();
            }
        }

        public override void BindLoadedModels()
        {
            var bodyText = _formatter.GetBodyText(_config);
            if (_bodyTextArgs != null && bodyText != null)
            {
                bodyText = string.Format(bodyText, _bodyTextArgs);
            }

            var titleText = _formatter.GetTitleText(_config);
            if (_titleTextArgs != null && titleText != null)
            {
                titleText = string.Format(titleText, _titleTextArgs);
            }

            var popup = GetPopupInstance<Parts.CommonPopup.CommonPopup>();
            popup.Setup(_config, titleText, bodyText, _formatter, _soundSettings);
        }
    }
}
