/*
 * Fills an item's amount, optional name and icon from a view model, or hides the whole object when
 * the view model is not visible.
 */
using UI.Scripts.Interfaces.Parts;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class ItemView : MonoBehaviour
    {
        [SerializeField]
        [Header("アイテムの所持数")]
        private Text _amount = default;

        [SerializeField]
        [Header("アイテムの名前")]
        private Text _name = default;

        [SerializeField]
        [Header("アイテムのアイコン")]
        private ItemIconView _itemIconView;

        public void Bind(IItemViewModel viewModel)
        {
            // Returns before touching the texts, so a hidden item keeps its old values until it is
            // shown again.
            if (!viewModel.IsVisible)
            {
                gameObject.SetActive(false);
                return;
            }

            if (_name != null)
            {
                _name.text = viewModel.Name;
            }
            _amount.text = viewModel.Amount.ToString();
            _itemIconView.Bind(viewModel.Icon);
            gameObject.SetActive(true);
        }
    }
}
