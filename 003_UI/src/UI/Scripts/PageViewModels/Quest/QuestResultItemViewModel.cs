/*
 * Wraps an item drop from a quest result as both the result row and its thumbnail view model.
 * Name, resource ID and description are copied from the item at construction. A click or long
 * press looks the item up by ID among the owned items. If it is not there, the lookup falls back
 * to the evolution material list, and a common popup is built from the record that search returns.
 */
using System.Linq;
using BattleStage.Scripts.Domain.Item;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Item;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;
using ItemClass = Program.Scripts.Domains.Item.Item;

namespace UI.Scripts.PageViewModels.Quest
{
    public class QuestResultItemViewModel : IResultItemViewModel, ICommonItemThumbnailViewModel
    {
        private readonly ItemClass _item;
        private const int POPUP_ID = 71;

        public QuestResultItemViewModel(ItemClass item, DropItemRarity rarity, int gotCount)
        {
            _item = item;
            ResourceID = item.ResourceID;
            ItemName = item.Name;
            Rarity = rarity;
            GotCount = gotCount;
            Description = item.Description;
        }

        public ICommonItemThumbnailViewModel ThumbnailViewModel => this;
        public string ResourceID { get; }
        public bool IsTouchable => true;

        public void OnClick()
        {
            SHowPopupPage();
        }

        public void OnLongPress()
        {
            SHowPopupPage();
        }

        private void SHowPopupPage()
        {
            // Owned item records are looked up so the large list node can show the player's own
            // copy of the item; matching is by ID only.
            HavingItemComponent.Instance.GetItemList().Subscribe(itemList =>
            {
                var itemData = itemList.FirstOrDefault(x => x.ID == _item.ID);
                // When the item is not among regular items, the evolution material list is queried
                // next, and its lookup result is passed on whether or not it matched.
                if (itemData == null)
                {
                    HavingItemComponent.Instance.GetEvolutionMaterialList()
                        .Subscribe(materialList =>
                        {
                            itemData = materialList.FirstOrDefault(x => x.ID == _item.ID);
                            SetPopupData(itemData);
                        });
                }
                else
                {
                    SetPopupData(itemData);
                }
            });
        }
        
        private void SetPopupData(ItemClass itemData)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
            var data = new ItemListNodeLargeViewModel(itemData, false);
            transition.Config.BindForOtherPrefab = o =>
                o.GetComponent<ItemListNodeLargeView>().Bind(data, false);
            // The body text comes from the dropped item, not from the looked-up record.
            transition.Config.BodyText = _item.Description;
            // Any popup button closes the popup.
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID).Subscribe(selectType =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            });
        }

        public DropItemRarity Rarity { get; }
        public string ItemName { get; }
        public int GotCount { get; }
        public string Description { get; }
    }
}
