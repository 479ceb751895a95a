/*
 * Shows one item row and, when it is touchable, opens an item detail popup on tap. Bind pushes the
 * view model into a reactive property, and Start subscribes to it; a ReactiveProperty replays its
 * current value to new subscribers, so a Bind made before Start is still applied. Each non-null
 * view model runs Initialize, which fills the thumbnail, name, count and expiration row and then
 * rebuilds the tap subscription. A tap plays a sound, fills the shared popup config with this
 * item's detail and a non-touchable large view of the item, and closes the popup when its select
 * button fires.
 */
using System;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.PageTransitions;
using UI.Scripts.Common;
using UI.Scripts.Route;

namespace UI.Scripts.Parts
{
    public class ItemListNodeBGWhiteView : MonoBehaviour
    {
        /// <summary>
        /// The same id is used to fetch the popup config and to listen for its select button, so
        /// both calls address one popup.
        /// </summary>
        private const int ITEM_DETAIL_POPUP_ID = 71;
        private const string EXPIRATION_DATE_FORMAT_STRING = "yyyy/MM/dd HH:mm";

        [SerializeField]
        private Text _itemNameText;
        [SerializeField]
        private Text _haveItemCount;
        [SerializeField]
        private Text _expirationDate;
        [SerializeField]
        private InputActionEventTrigger _trigger;
        [SerializeField]
        private NodeFactory _thumbnail;

        private bool _isTouchable;
        /// <summary>
        /// ReactiveProperty notifies only when the value changes, so binding the same view model
        /// again, even with a different isTouchable, does not rerun Initialize.
        /// </summary>
        private readonly ReactiveProperty<IItemListNodeBGWhiteViewModel> _viewModel = new ReactiveProperty<IItemListNodeBGWhiteViewModel>();
        /// <summary>
        /// Assigning a new Disposable disposes the one it replaces, so at most one tap subscription
        /// is live at a time.
        /// </summary>
        private readonly SerialDisposable _touchSubscription = new SerialDisposable();

        /// <summary>
        /// Both fields must be set before Start subscribes, since Initialize reads _isTouchable; a
        /// later Bind with a new view model runs Initialize again and replaces the tap
        /// subscription.
        /// </summary>
        public void Bind(IItemListNodeBGWhiteViewModel viewModel, bool isTouchable)
        {
            _isTouchable = isTouchable;
            _viewModel.Value = viewModel;
        }

        private void SetUpTouchEvent()
        {
            // Cleared before the check so that rebinding with isTouchable false removes the
            // earlier tap handler.
            _touchSubscription.Disposable = null;

            if (!_isTouchable)
            {
                return;
            }

            // Only called from Initialize, so every non-null view model pushed into _viewModel
            // replaces the previous subscription to the same trigger.
            _touchSubscription.Disposable = _trigger.OnInputActionAsObservable(10).Subscribe(_ => OpenPopup());
        }

        private void SetPopupParameters(CommonPopupTransition transition)
        {
            transition.Config.BodyText = _viewModel.Value.Detail;

            var itemLargeViewModel = new ItemNodeViewModel(_viewModel.Value.Item, false);

            // The callback captures the view model built here, so whenever it runs it binds the
            // item that was current at tap time, and passes false so the copy cannot open a popup
            // itself.
            transition.Config.BindForOtherPrefab = (o) =>
            {
                o.GetComponent<ItemListNodeLargeView>().Bind(itemLargeViewModel, false);
            };
        }

        private void OpenPopup()
        {
            SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

            SetPopupParameters(PopupController.Instance.GetCommonPopupTransition(ITEM_DETAIL_POPUP_ID));

            PopupController.Instance.ObservableCommonPopupSelectButton(ITEM_DETAIL_POPUP_ID)
                .Subscribe(_ => ClosePopup())
                .AddTo(this);
        }

        private void ClosePopup()
        {
            StartCoroutine(PopupController.Instance.Close());
        }

        private void SetItemExpirationDateView(IItemListNodeBGWhiteViewModel viewModel)
        {
            // Hidden first so that rebinding from a dated item to an undated one hides the row;
            // the text's parent object is toggled, not the text itself.
            _expirationDate.transform.parent.gameObject.SetActive(false);

            if (viewModel.UseExpirationDate)
            {
                _expirationDate.transform.parent.gameObject.SetActive(true);

                ReplaceExpirationDateText(viewModel.ExpirationDate);
            }
        }

        private void ReplaceExpirationDateText(DateTime expiration)
        {
            var expirationDate = expiration.ToString(EXPIRATION_DATE_FORMAT_STRING);

            _expirationDate.text = $"{expirationDate}";
        }

        private void InitItemDataView(IItemListNodeBGWhiteViewModel viewModel)
        {
            _itemNameText.text = viewModel.Name;

            _haveItemCount.text = viewModel.ItemCount.ToString();
        }

        private void Initialize(IItemListNodeBGWhiteViewModel viewModel)
        {
            _thumbnail.Instance.GetComponent<CommonItemThumbnail>()
                .Bind(viewModel.CommonItemThumbnailViewModel);

            InitItemDataView(viewModel);

            SetItemExpirationDateView(viewModel);

            SetUpTouchEvent();
        }

        void Start()
        {
            _touchSubscription.AddTo(this);

            // Null values are skipped, so Bind with null changes only _isTouchable and leaves the
            // row showing the previous item.
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
