/*
 * Shows a mana element's name, color and icon, or hides itself when there is no element.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Extensions;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Parts;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class ManaView : MonoBehaviour
    {
        [SerializeField, Header("Unityのテキストクラス")]
        Text _manaType;

        [SerializeField, Header("Unityの画像クラス")]
        Image _image;

        public void Bind(IManaViewModel viewModel)
        {
            // Element.None hides the whole object and skips the text and icon setup entirely.
            if (viewModel.ManaType == Element.None)
            {
                gameObject.SetActive(false);
                return;
            }

            _manaType.text = viewModel.ManaType.ToDisplayName();
            _manaType.color = viewModel.ManaType.ToColor();

            // The icon arrives asynchronously. The image is activated only once a sprite is
            // delivered, and the subscription ends with this component.
            IObservable<Sprite> spriteObservable =
                CommonIconLoader.LoadManaIconImage(viewModel.ManaType);
            spriteObservable.Subscribe(sprite =>
            {
                _image.sprite = sprite;
                _image.gameObject.SetActive(true);
            }).AddTo(this);
        }
    }
}
