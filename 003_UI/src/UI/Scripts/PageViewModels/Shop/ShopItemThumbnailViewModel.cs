/*
 * Lets a shop thumbnail show details for its item when it is tapped or long-pressed. Both gestures
 * run the same routine. One item name is skipped entirely. Otherwise a loading overlay and sound
 * start, and then the item type decides the path. Selected tickets open a selection screen bound
 * to the item ID. Every other type runs three inventory fetches in a fixed order, each started
 * from the previous one's success callback, and the last step opens popup 71 with the best
 * matching item.
 */
using System;
using System.Linq;
using Program.Scripts.Components.Item;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Shop
{
    using Item = Program.Scripts.Domains.Item.Item;
    public class ShopItemThumbnailViewModel : ICommonItemThumbnailViewModel
    {
        /// <summary>
        /// The item given at construction. Its ID is the lookup key for every fetch, and it is the
        /// fallback shown when no fetched entry matches.
        /// </summary>
        private Item _item;

        /// <summary>
        /// 取得したアイテムデータ
        /// </summary>
        private Item _itemData;

        /// <summary>
        /// Itemをロングタップした際のPopupID
        /// </summary>
        private const int POPUP_ID = 71;

        public string ResourceID => _item.ResourceID;

        public bool IsTouchable { get; }

        /// <param name="isTouchable">タッチ可能かどうか</param>
        public ShopItemThumbnailViewModel(Item item, bool isTouchable)
        {
            _item = item;
            IsTouchable = isTouchable;
        }

        public void OnClick()
        {
            ShowGoodsData();
        }

        public void OnLongPress()
        {
            ShowGoodsData();
        }


        private void ShowGoodsData()
        {
            // Items with exactly this name get no details. The tap does nothing, not even the
            // loading overlay or the sound.
            if (_item.Name is "宝星石")
            {
                return;
            }

            LoadingShortTransition.StartLoading(true);
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            switch (_item.ItemType)
            {
                case ItemType.SelectedTicket:
                    var selectedTicketTransition =
                        PopupController.Instance.GetTransition<SelectScreenTransition>();

                    // The selection screen receives only the item ID, not the item itself.
                    selectedTicketTransition.Bind(_item.ID);

                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(selectedTicketTransition);
                    break;
                default:
                    CheckItemList();
                    break;
            }
        }

        /// <summary>
        /// タイプを限定していないRPCがないので、各アイテムのRPCを呼び出していく
        /// </summary>
        [Obsolete("全アイテム一覧を取得ができた場合１つにまとめれます")]
        private void CheckItemList()
        {
            // The three fetches run one after another. Item list, then point currency list, then
            // evolution material list, and only then is the popup built.
            var checkItemList
                = HavingItemComponent.Instance.GetItemList()
                    .StartAsCoroutine(itemListData =>
                    {
                        // Assigned without a null check, so this first step also clears any match
                        // left from an earlier tap. FirstOrDefault yields null when no ID matches.
                        _itemData = itemListData.FirstOrDefault(x => x.ID == _item.ID);
                        CheckPointCurrencyList();
                    }, ex =>
                    {
                        LoadingShortTransition.EndLoading(null);
                        Debug.LogError("Failed to Get:" + ex.Message);
                        // After the overlay is ended and the error logged, the exception is
                        // rethrown, so the later steps of the chain do not run.
                        throw ex;
                    });
        }

        [Obsolete("全アイテム一覧を取得ができた場合１つにまとめれます")]
        private void CheckPointCurrencyList()
        {
            var checkPointCurrencyList
                = HavingItemComponent.Instance.GetPointCurrencyList()
                    .StartAsCoroutine(itemListData =>
                    {
                        // Searched only when the item list had no match, so an entry found earlier
                        // is kept.
                        if (_itemData == null)
                        {
                            _itemData = itemListData.FirstOrDefault(x => x.ID == _item.ID);
                        }

                        CheckEvolutionMaterialList();
                    }, ex =>
                    {
                        LoadingShortTransition.EndLoading(null);
                        Debug.LogError("Failed to Get:" + ex.Message);
                        throw ex;
                    });
        }

        [Obsolete("全アイテム一覧を取得ができた場合１つにまとめれます")]
        private void CheckEvolutionMaterialList()
        {
            var checkEvolutionMaterialList
                = HavingItemComponent.Instance.GetEvolutionMaterialList()
                    .StartAsCoroutine(itemListData =>
                    {
                        //通貨アイテムじゃなかった場合
                        if (_itemData == null)
                        {
                            _itemData = itemListData.FirstOrDefault(x => x.ID == _item.ID);
                        }

                        SetItemListNodeLarge();
                    }, ex =>
                    {
                        LoadingShortTransition.EndLoading(null);
                        Debug.LogError("Failed to Get:" + ex.Message);
                        throw ex;
                    });
        }

        private void SetItemListNodeLarge()
        {
            var popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
            // Example: an ID absent from all three lists leaves _itemData null, so the popup shows
            // the thumbnail's own item and its description.
            var item = _itemData != null ? _itemData : _item;

            var viewModelData = new ItemListNodeLargeViewModel(item, false);

            // The view model is bound through this callback, which looks up ItemListNodeLargeView
            // on the popup's prefab object.
            popupTransition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<ItemListNodeLargeView>()
                    .Bind(viewModelData, false);
            };

            popupTransition.Config.BodyText = item.Description;

            // Any button choice just closes the popup.
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID)
                .Subscribe(selectType =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });

            // On success, the overlay started in ShowGoodsData ends here, after the popup has been
            // configured.
            LoadingShortTransition.EndLoading(null);
        }
    }
}
