/*
 * Adapts one Item to a row of the large item list and opens the common popup for that item on
 * click or long press. Both handlers take the same steps: play a common sound effect, fetch the
 * popup transition for a fixed popup ID, and set a callback that binds a fresh
 * ItemListNodeLargeViewModel onto the popup's extra prefab. They then set the body text to the
 * item description and close the popup when any of its buttons is selected.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Item
{
    /// <summary>
    /// アイテム画面 ホーム部分のアイテムリストのノードのビューモデル
    /// </summary>
    public class ItemNodeViewModel : IItemListNodeLargeViewModel, ICommonItemThumbnailViewModel
    {
        /// <summary>
        /// The same popup ID is used both to fetch the popup transition and to listen for its
        /// button selection; the two must match for the close to happen.
        /// </summary>
        private const int POPUP_ID = 71;
        private readonly Program.Scripts.Domains.Item.Item _item;
        
        /// <summary>
        /// isTouchable defaults to false, which is what ItemListViewModel relies on; only callers
        /// that pass true get a touchable node.
        /// </summary>
        public ItemNodeViewModel(Program.Scripts.Domains.Item.Item item, bool isTouchable = false)
        {
            _item = item;
            CommonItemThumbnailViewModel = new ItemThumbnailViewModel(_item.ResourceID);
            IsTouchable = isTouchable;
        }
        public string ResourceID => _item.ResourceID;
        public bool IsTouchable { get; private set; }

        public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }

        /// <summary>
        /// 名前
        /// </summary>
        public string Name => _item.Name;

        /// <summary>
        /// アイテム個数を表示するならtrue
        /// </summary>
        public bool UseItemCount => true;

        /// <summary>
        /// アイテムの個数
        /// </summary>
        public uint ItemCount => _item.Count;


        /// <summary>
        /// 詳細
        /// </summary>
        public string Detail => _item.Description;

        /// <summary>
        /// 期限の表示ON／OFF
        /// </summary>
        public bool UseExpirationDate
        {
            get
            {
                if (_item.EndDate ==  DateTime.MaxValue || _item.EndDate == DateTime.MinValue)
                {
                    // EndDateが規定値なら期限を表示しない
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 期限
        /// </summary>
        public DateTime ExpirationDate => _item.EndDate;
        
        /// <summary>
        /// アイテムID
        /// </summary>
        public int ItemId => _item.ID;

        /// <summary>
        /// アイテム画面：アイテム一覧タップ
        /// </summary>
        public void OnClick()
        {
            // アイテムをタッチすると効果音再生
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            // The transition is fetched first so that its Config can be filled in. The popup
            // body's view model is built once here and captured by the bind callback, and the
            // popup's node is set non-touchable.
            var popup = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
            var viewModelData = new ItemListNodeLargeViewModel(_item, false);
            popup.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<ItemListNodeLargeView>().Bind(viewModelData, false);
            };
            popup.Config.BodyText = _item.Description;
            // Each call adds a new subscription. Whatever button type is selected, the handler
            // ignores selectType and only starts closing the popup.
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID).Subscribe(selectType =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            });
        }

        /// <summary>
        /// アイテムの長押し
        /// </summary>
        public void OnLongPress()
        {
            // Long press repeats the click flow step for step, so the same sound, popup content
            // and close handling apply.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);

            var itemTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
            var viewModelData = new ItemListNodeLargeViewModel(_item, false);
            
            // As in OnClick, the node view is bound when the prefab is created; the created object
            // must have an ItemListNodeLargeView component.
            itemTransition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<ItemListNodeLargeView>().Bind(viewModelData, false);
            };
            
            itemTransition.Config.BodyText = _item.Description;
            
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID).Subscribe(selectType =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            });
        }
    }
}
