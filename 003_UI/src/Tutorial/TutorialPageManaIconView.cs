/*
 * On Awake, loads the mana icon for ManaType.Blue, whatever page the view sits on, then sets that
 * sprite on the image and enables the image; the subscription is tied to this object, so a
 * destroyed view ignores the result.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    /// <summary>
    /// マナアイコンのイメージビュー
    /// </summary>
    public class TutorialPageManaIconView : MonoBehaviour
    {
        [SerializeField, Header("アイコン画像")]
        private Image _image;
        
        private void Awake()
        {
            // マナの画像をロードする
            CommonIconLoader.LoadManaIconImage(ManaType.Blue)
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.enabled = true;
                })
                .AddTo(this);
        }
    }
}
