/*
 * Fills one row of the gacha acquired-items list from its view model: it toggles the background,
 * binds the thumbnail component on the factory-created node, and copies the name and amount texts.
 */
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Gacha
{
    public class ItemListNodeGetView : MonoBehaviour
    {
        [SerializeField]
        [Header("背景")]
        private Image _backImage;
        [SerializeField]
        [Header("アイテムサムネイル")]
        private NodeFactory _itemThumbnaiNode;
        [SerializeField]
        [Header("アイテム名")]
        private Text _itemName;
        [SerializeField]
        [Header("アイテム取得数")]
        private Text _itemAmountText;

        /// <summary>
        /// Needs _itemThumbnaiNode.Instance to exist already and to carry a CommonItemThumbnail
        /// component, since GetComponent's result is used without a null check.
        /// </summary>
        public void Bind(IItemListNodeGetViewModel viewModel)
        {
            _backImage.gameObject.SetActive(viewModel.IsShow);
            _itemThumbnaiNode.Instance.gameObject.GetComponent<CommonItemThumbnail>().Bind(viewModel.CommonItemThumbnailViewModel);
            _itemName.text = viewModel.ItemNameText;
            _itemAmountText.text = viewModel.ItemAmountText;
        }
    }
}
