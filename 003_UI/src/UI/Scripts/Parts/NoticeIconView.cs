/*
 * Base behaviour for a notice badge. Init gets the badge's Image, loads either the arrow notice
 * sprite or the standard one, and sets whether the image starts rendered. The public methods
 * switch the badge object and its image together.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class NoticeIconView : MonoBehaviour
    {
        [SerializeField] private GameObject NoticeIcon;
        private Image _noticeIconImage;

        [SerializeField] private bool IconImageRender;

        [SerializeField] private bool _loadOtherNoticeIcon;

        private void Awake()
        {
            Init();
        }

        public void Init()
        {
            // The Image must sit on the NoticeIcon object itself for this lookup to find it.
            _noticeIconImage = NoticeIcon.GetComponent<Image>();

            // The inspector flag picks between the arrow sprite and the standard notice sprite,
            // and the sprite is set once loading sends it.
            if (_loadOtherNoticeIcon)
            {
                CommonIconLoader.LoadNoticeArrowIconImage().Subscribe(sprite =>
                {
                    _noticeIconImage.sprite = sprite;
                }).AddTo(this);
            }
            else
            {
                CommonIconLoader.LoadNoticeIconImage().Subscribe(sprite =>
                {
                    _noticeIconImage.sprite = sprite;
                }).AddTo(this);
            }

            // This sets the starting render state from the inspector, whatever the later enable
            // calls do.
            _noticeIconImage.enabled = IconImageRender;
        }

        public void SetNoticeIconEnableState(bool isEnable)
        {
            NoticeIcon.SetActive(isEnable);
            // The null checks allow these calls before Init has found the Image.
            if (_noticeIconImage != null) _noticeIconImage.enabled = isEnable;
        }

        public void NoticeIconEnable()
        {
            if (_noticeIconImage != null) _noticeIconImage.enabled = true;

            NoticeIcon.SetActive(true);
        }

        public void NoticeIconDisable()
        {
            if (_noticeIconImage != null) _noticeIconImage.enabled = false;

            NoticeIcon.SetActive(false);
        }
    }
}
