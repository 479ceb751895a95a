/*
 * Shows a large item entry whose fields Bind fills directly, with no reactive view model. The
 * image comes either from an Image loaded asynchronously or from a thumbnail prefab instantiated
 * under a parent node, depending on which reference the prefab sets. When the entry is touchable,
 * a pointer click runs OpenPopup as a coroutine. It opens the item detail popup, points the
 * popup's formatter at this item's detail and binds the popup's embedded copy of this view as
 * non-touchable. The popup closes on Close or Button3.
 */
using System;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Item;
using UniRx.Triggers;
using UI.Scripts.Popup.CommonPopup;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UI.Scripts.PageTransitions;

using UI.Scripts.Route;
using UI.Scripts.Utils;
using UI.Scripts.Common;

namespace UI.Scripts.Parts
{
    public class ItemListNodeLargeView : MonoBehaviour
    {
        /// <summary>
        /// Same popup id as the white-background row, so both views open the same popup.
        /// </summary>
        private const int ITEM_DETAIL_POPUP_ID = 71;

        /// <summary>
        /// Includes seconds, unlike the minute-precision format of the white-background row.
        /// </summary>
        private const string EXPIRATION_DATE_FORMAT_STRING = "yyyy/MM/dd HH:mm:ss";
        
        [SerializeField] 
        private Image _itemImage;
        [SerializeField] 
        private GameObject _commonItemThumbnailPartsNode;
        [SerializeField] 
        private GameObject _commonThumbnailItem;
        [SerializeField]
        private Text _itemNameText;
        [SerializeField]
        private GameObject _haveItemGameObject;
        [SerializeField]
        private Text _haveItemCount;
        [SerializeField]
        private Text _expirationDate;
        [SerializeField]
        private ObservableEventTrigger _trigger;

        IItemListNodeLargeViewModel _viewModel;
        private bool _isTouchable;

        public void Bind(IItemListNodeLargeViewModel viewModel, bool isTouchable)
        {
            _viewModel = viewModel;
            _isTouchable = isTouchable;
            InitItemDataView();

            SetItemExpirationDateView();

            SetUpTouchEvent();
        }

        private void SetUpTouchEvent()
        {
            if (!_isTouchable)
            {
                return;
            }
            
            _trigger.OnPointerClickAsObservable().Subscribe(_ => StartCoroutine(OpenPopup()));
        }

        private void SetPopupParameters(CommonPopupTransition transition)
        {
            transition.Formatter = new ItemDetailFormatter(_viewModel.Detail);
            // Passing false keeps the copy inside the popup from opening another popup when it is
            // clicked.
            transition.Config.OtherPrefab.GetComponent<ItemListNodeLargeView>().Bind(_viewModel, false);
        }

        private System.Collections.IEnumerator OpenPopup()
        {
            IObservable<CommonPopup.SelectType> result = null;
            var OverlayObject = PopupController.Instance;
            // The popup is opened before its transition is configured, and both happen before the
            // coroutine first yields.
            var popupView = OverlayObject.OpenCommonPopup(ITEM_DETAIL_POPUP_ID);

            SetPopupParameters(OverlayObject.GetCommonPopupTransition(ITEM_DETAIL_POPUP_ID));

            // Waits on the open call; the success callback receives the stream of button
            // selections, and the error callback rethrows.
            yield return EnumeratorExtention.ToSafeEnumerator<IObservable<CommonPopup.SelectType>>(popupView,
                (observable) =>
                {
                    result = observable;
                    result.Subscribe(
                            selectType =>
                            {
                                // Other selection types are ignored here and leave the popup open.
                                if (selectType == CommonPopup.SelectType.Close || selectType == CommonPopup.SelectType.Button3)
                                {
                                    ClosePopup();
                                }
                            }).AddTo(this);
                }
                , ex => { throw ex; });
        }

        private void ClosePopup()
        {
            StartCoroutine(PopupController.Instance.Close());
        }

        private void SetItemExpirationDateView()
        {
            // Hidden first so that rebinding to an item without an expiration hides the text.
            _expirationDate.gameObject.SetActive(false);
            if (_viewModel.UseExpirationDate)
            {
                _expirationDate.gameObject.SetActive(true);

                ReplaceExpirationDateText(_viewModel.ExpirationDate);

            }
        }

        private void ReplaceExpirationDateText(DateTime expiration)
        {
            var expirationDate = expiration.ToString(EXPIRATION_DATE_FORMAT_STRING);

            _expirationDate.text = $"{expirationDate}";
        }

        private void InitItemDataView()
        {
            SetItemImageView(_viewModel.ResourceID);

            _itemNameText.text = _viewModel.Name;

            // The count text is set even when its row is hidden.
            _haveItemGameObject.SetActive(_viewModel.UseItemCount);

            _haveItemCount.text = _viewModel.ItemCount.ToString();
        }

        private void SetItemImageView(string id)
        {
            // If neither reference is set, no image is shown; on the prefab path every call
            // instantiates another thumbnail under the parent node.
            if(_itemImage != null)
            {
                CommonItemThumnailLoader.Load(id)
                   .Subscribe(itemImage =>
                   {
                       _itemImage.gameObject.SetActive(true);
                       _itemImage.sprite = itemImage;
                   }).AddTo(this);
            }
            else if (_commonItemThumbnailPartsNode != null)
            {
                var viewModel = new ItemThumbnailViewModel(id);
                var commonThumbnailItem = Instantiate(_commonThumbnailItem, _commonItemThumbnailPartsNode.transform, false);
                commonThumbnailItem.GetComponent<CommonItemThumbnail>().Bind(viewModel);
            }
        }
    }
}
