/*
 * Fills one present card. Bind instantiates a thumbnail for the present's type under the thumbnail
 * node and writes the name, amount and acquisition text. Depending on the receive type, it then
 * shows either the receivable time or the received time, and finally loads the received icon. Date
 * labels are filled by replacing a fixed token inside their existing text. Once replaced, the
 * token is gone, so a label can be filled only once. A tap on the receive button calls Receive on
 * the bound view model.
 */
using Program.Scripts.Domains.Present;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Present;
using UI.Scripts.PageViewModels.Present;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using PresentContent = Program.Scripts.Domains.Present.PresentContent;

#pragma warning disable 0168

namespace UI.Scripts.Parts
{
    public class PresentListCardView : MonoBehaviour
    {
        /// <summary>
        /// The exact token, braces included, that Replace searches for in the date labels; text
        /// without it stays unchanged.
        /// </summary>
        private const string DATE_TEXT = "{2018/12/31 23:59}";
        /// <summary>
        /// Zero-padded, 24-hour time; in a .NET custom format, "/" outputs the current culture's
        /// date separator.
        /// </summary>
        private const string DATE_FORMAT = "yyyy/MM/dd HH:mm";

        [SerializeField] private GameObject _presentThumbnailPartsNode;
        [SerializeField] private CommonUnitThumbnail _characterThumbnail;
        [SerializeField] private CommonEquipmentThumbnail _equipmentThumbnail;
        [SerializeField] private CommonItemThumbnail _itemThumbnail;
        [SerializeField] private Button _receiveButton;
        [SerializeField] private Image _receivedIcon;
        [SerializeField] private Text _name;
        [SerializeField] private Text _amount;
        [SerializeField] private Text _acquisitionHistory;
        [SerializeField] private Text _receiptDateTime;
        [SerializeField] private Text _receivedDateTime;
        [SerializeField] private GameObject _receiptTextGameObject;
        [SerializeField] private GameObject _receivedDateTimeTextGameObject;

        /// <summary>
        /// 配置
        /// </summary>
        /// <param name="presentExpirationViewModel"></param>
        public void Bind(IPresentViewModel presentExpirationViewModel)
        {
            // Thumbnail first, then text and date labels, then the icon load, which finishes
            // asynchronously.
            SetPresentThumbnail(presentExpirationViewModel);
            SetPresentInformationView(presentExpirationViewModel);
            SetRecievedIcon();

            // Each tap calls Receive on the view model given to this Bind.
            OnClickPresentReceiveButton()
                .Subscribe(_ => { presentExpirationViewModel.Receive(); });
        }

        private void SetPresentThumbnail(IPresentViewModel present)
        {
            // A type outside the listed cases creates no thumbnail.
            switch (present.Type)
            {
                case PresentContent.PresentType.Character:
                    // Instantiate clones the component's whole GameObject under the thumbnail
                    // node.
                    var commonUnitThumbnail = Instantiate(_characterThumbnail, _presentThumbnailPartsNode.transform);
                    commonUnitThumbnail.Bind(present.CommonCharacterThumbnailViewModel, false, true);
                    break;
                case PresentContent.PresentType.Equipment:
                    var commonEquipmentThumbnail =
                        Instantiate(_equipmentThumbnail, _presentThumbnailPartsNode.transform);
                    commonEquipmentThumbnail.Bind(present.CommonEquipmentThumbnailViewModel, false, false);
                    break;
                
                case PresentContent.PresentType.Item:
                case PresentContent.PresentType.SummonTicket:
                case PresentContent.PresentType.SelectedTicket:
                    var commonItemThumbnail = Instantiate(_itemThumbnail, _presentThumbnailPartsNode.transform);
                    commonItemThumbnail.Bind(present.CommonItemThumbnailViewModel);

                    //テスト配置
                    Vector3 anchorPos = _presentThumbnailPartsNode.gameObject.GetComponent<RectTransform>().anchoredPosition;
                    // For item-type presents, the node's anchored Y is set to 0 while X is kept;
                    // anchoredPosition is a Vector2, so Z is dropped.
                    _presentThumbnailPartsNode.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(anchorPos.x,0,anchorPos.z);
                    break;
            }
        }

        /// <summary>
        /// Public so callers can also listen for receive taps, and Bind uses it itself.
        /// </summary>
        public IObservable<Unit> OnClickPresentReceiveButton()
        {
            return _receiveButton.OnClickAsObservable();
        }

        /// <summary>
        /// 未受取画面を非表示にする
        /// </summary>
        private void HideReceiveGroup()
        {
            _receiptTextGameObject.SetActive(false);
        }

        /// <summary>
        /// 受取画面を非表示にする
        /// </summary>
        private void HideReceivedGroup()
        {
            _receivedDateTimeTextGameObject.SetActive(false);

        }

        private void SetReceiveCnditionView(IPresentExpirationViewModel presentExpirationViewModel)
        {
            // Receive hides the received group and fills the receivable label; Received hides the
            // receive group and fills the received label; other values change nothing.
            switch (presentExpirationViewModel.Type)
            {
                case ReceiveType.Receive:
                    HideReceivedGroup();
                    SetReceiptDateTimeView(presentExpirationViewModel);
                    break;
                case ReceiveType.Received:
                    HideReceiveGroup();
                    SetReceivedDateTimeView(presentExpirationViewModel);
                    break;
            }
        }

        private void SetPresentInformationView(IPresentViewModel presentExpirationViewModel)
        {
            _name.text = presentExpirationViewModel.Name;
            // An amount of 3 shows as "×3".
            _amount.text = "×" + presentExpirationViewModel.Amount;
            _acquisitionHistory.text = presentExpirationViewModel.AcquisitionHistory;
            // The receive-state branch runs after the basic texts are set.
            SetReceiveCnditionView(presentExpirationViewModel);
        }

        private void SetReceiptDateTimeView(IPresentExpirationViewModel presentExpirationViewModel)
        {
            // A label whose text contains the token gets it replaced by ReceivableDateTime in
            // DATE_FORMAT, and any other text in the label is kept.
            _receiptDateTime.text = _receiptDateTime.text.Replace(DATE_TEXT,
                presentExpirationViewModel.ReceivableDateTime.ToString(DATE_FORMAT));
        }

        private void SetReceivedDateTimeView(IPresentExpirationViewModel presentExpirationViewModel)
        {
            _receivedDateTime.text = _receivedDateTime.text.Replace(DATE_TEXT,
                presentExpirationViewModel.ReceivableDateTime.ToString(DATE_FORMAT));
        }

        private void SetRecievedIcon()
        {
            // The icon is made active only when the sprite arrives, whatever the receive type is;
            // AddTo ties the subscription to this object.
            CommonIconLoader.LoadOtherIconImage(25)
                .Subscribe(sprite =>
                {
                    _receivedIcon.sprite = sprite;
                    _receivedIcon.gameObject.SetActive(true);
                }
            ).AddTo(this);
        }
    }
}
