/*
 * Shows a key item's icon twice, once as the icon itself and once as its shadow, passing the same
 * icon data to both views.
 */
using UI.Scripts.Interfaces.Parts;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.LimitedQuest
{
    public class KeyItemWithShadowView: MonoBehaviour
    {
        [SerializeField, Header("陰のUnityの画像コンポーネント")]
        private ItemIconView _shadow;

        [SerializeField, Header("開放アイテムのアイコンのUnityの画像コンポーネント")]
        private ItemIconView _icon;
        
        public void Bind(IItemViewModel viewModel)
        {
            _icon.Bind(viewModel.Icon);
            _shadow.Bind(viewModel.Icon);
        }
    }
}
