/*
 * On Awake, loads the unit type icon for CharacterType.Defender only, then assigns that sprite to
 * the image and enables the image; the subscription is disposed together with this object.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialPageUnitTypeIconView: MonoBehaviour
    {
        [SerializeField, Header("アイコン画像")]
        private Image _image;
        
        private void Awake()
        {
            // ユニットタイプの画像をロードする
            CommonIconLoader.LoadUnitTypeIconImage(CharacterType.Defender)
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.enabled = true;
                })
                .AddTo(this);
        }
    }
}
