/*
 * Shows a small item entry with an asynchronously loaded icon, a name and a count, and exposes its
 * click stream and item id to the caller.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// <see cref="ItemListNodeSmall"/>の見かけの実装View。
    /// </summary>
    public class ItemListNodeSmallView : MonoBehaviour
    {
        /// <summary>
        /// Set from the view model's IconID, so GetItemID returns the icon id.
        /// </summary>
        private string _itemID;

        [SerializeField]
        private Text _itemName;
        [SerializeField]
        private Text _itemCount;
        [SerializeField]
        private GameObject _itemImage;
        [SerializeField]
        private InputActionEventTrigger _eventTrigger;

        private void LoadItemImage(string itemID)
        {
            // Hidden while loading so the previous icon is not shown for the new item; it
            // reappears only once a sprite arrives.
            _itemImage.SetActive(false);
            CommonItemThumnailLoader.Load(itemID)
                .Subscribe(sprite =>
                {
                    _itemImage.GetComponent<Image>().sprite = sprite;
                    _itemImage.SetActive(true);
                }).AddTo(this);
        }
        /// <summary>パラメータを挿入する。</summary>
        /// <remarks><see cref="ItemListNodeSmall"/>から実行させます。</remarks>
        public void SettingParameters(ItemListNodeSmallViewModel viewModel)
        {
            LoadItemImage(viewModel.IconID);
            _itemID = viewModel.IconID;
            _itemName.text = viewModel.Name;
            _itemCount.text = viewModel.ItemCount.ToString();
        }

        public string GetItemID()
        {
            return _itemID;
        }

        public IObservable<Unit> OnClickItemListSmail()
        {
            // Each call returns a fresh stream; the caller owns the subscription, and
            // AsUnitObservable drops the event payload.
            return _eventTrigger.OnInputActionAsObservable(10).AsUnitObservable();
        }
    }
}
