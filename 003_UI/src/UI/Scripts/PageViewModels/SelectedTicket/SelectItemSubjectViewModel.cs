/*
 * Represents one item tile on the selected-ticket screen. Its resource ID and count are read from
 * the item at construction, and its highlight follows a selected-item stream shared by all item
 * tiles. Taps go out through ClickedItemAsObservable for the parent to act on. A long press fills
 * in and watches the common item info popup.
 */
using System;
using Program.Scripts.Domains.Item;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.SelectedTicket
{
    using Item = Program.Scripts.Domains.Item.Item;
    public class SelectItemSubjectViewModel : ISelectItemSubjectViewModel, ICommonItemThumbnailViewModel
    {
        private readonly Item _item;
        
        private readonly ReactiveProperty<bool> _isSelected = new ReactiveProperty<bool>(false);
        
        private readonly Subject<Item> _pressSubject = new Subject<Item>();
        
        /// <summary>
        /// The same ID picks both the popup transition and its button stream, so both calls must
        /// use this constant.
        /// </summary>
        private const int ITEM_INFO_POPUP_ID = 71;

        public SelectItemSubjectViewModel(Item item, IObservable<Item> selectedItem, bool isTouchable = true)
        {
            _item = item;
            ResourceID = item.ResourceID;
            // The item's Count is cast to int for display.
            AcquitionNumber = (int)item.Count;
            IsTouchable = isTouchable;
            
            // Items are matched by ID; null from the shared stream leaves the tile unselected.
            selectedItem.Subscribe(itm => _isSelected.Value = itm != null && _item.ID == itm.ID);
        }

        public string ResourceID { get; }
        
        public int AcquitionNumber { get; }
        
        public bool IsTouchable { get; }
        public IObservable<bool> IsSelected => _isSelected;
        
        public void OnClick()
        {
            _pressSubject.OnNext(_item);
        }

        /// <summary>
        /// A long press shows this item on the item info common popup and closes the popup when
        /// any button is chosen.
        /// </summary>
        public void OnLongPress()
        {
            var popupTransition =  PopupController.Instance.GetCommonPopupTransition(ITEM_INFO_POPUP_ID);
            var viewModelData = new ItemListNodeLargeViewModel(_item, false);
            // The bind runs later on the instance the popup creates, so the view model is built
            // once here and captured by the lambda.
            popupTransition.Config.BindForOtherPrefab = o =>
                o.GetComponent<ItemListNodeLargeView>().Bind(viewModelData, false);
            popupTransition.Config.BodyText = _item.Description;
            
            PopupController.Instance.ObservableCommonPopupSelectButton(ITEM_INFO_POPUP_ID).Subscribe(selectType =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            });
        }

        public IObservable<Item> ClickedItemAsObservable() => _pressSubject;
    }
}
