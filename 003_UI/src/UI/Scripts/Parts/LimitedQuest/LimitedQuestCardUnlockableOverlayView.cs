/*
 * Shows the overlay only when the item view model is visible; a hidden model deactivates it and
 * returns before the key item icon is bound.
 */
using UI.Scripts.Interfaces.Parts;
using UnityEngine;

namespace UI.Scripts.Parts.LimitedQuest
{
    public class LimitedQuestCardUnlockableOverlayView : MonoBehaviour
    {
        [SerializeField, Header("リミテッドクエスト開放アイテムのアイコンのビューコンポーネント")]
        private KeyItemWithShadowView _keyItemIcon;
        
        public void Bind(IItemViewModel viewModel)
        {
            gameObject.SetActive(viewModel.IsVisible);

            if (!viewModel.IsVisible)
            {
                return;
            }

            _keyItemIcon.Bind(viewModel);
        }
    }
}
