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
        private int _id;

        [SerializeField]
        private PopupConfigs _config = new PopupConfigs();

        private ICommonPopupFormatter _formatter = new DefaultFormatter();
        private readonly CommonPopupSoundSettings _soundSettings = new CommonPopupSoundSettings();
        private object[] _bodyTextArgs;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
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

            var popup = GetPopupInstance<Parts.CommonPopup.CommonPopup>();
            popup.Setup(_config, _formatter.GetTitleText(_config), bodyText, _formatter, _soundSettings);
        }
    }
}
