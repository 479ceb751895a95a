/*
 * On Awake, loads the user thumbnail Ch0001 into the serialized Image and enables the Image once
 * the sprite arrives; the subscription ends when this component is destroyed.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialMypageUserThumbnailView : MonoBehaviour
    {
        private const string USER_THUMBNAIL_ID = "Ch0001";

        [SerializeField]
        [HeaderAttribute("ユーザーアイコンの画像")]
        private Image _image;

        private void Awake()
        {
            UserThumbnailCommonLoader.Load(USER_THUMBNAIL_ID)
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.enabled = true;
                })
                .AddTo(this);
        }
    }
}
