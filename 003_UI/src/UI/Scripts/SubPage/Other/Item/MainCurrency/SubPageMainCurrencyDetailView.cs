/*
 * Shows a popup with the main-currency breakdown. Bind fills the paid, free and total amount
 * texts, binds the paid-amount slide list unless on iOS, and wires the close button. The currency
 * is also stored in a reactive property that Start watches, so the thumbnail is bound once a
 * non-null value arrives, whether Bind runs before or after Start.
 */
using System.Collections;
using UI.Scripts.Interfaces.Other.Item.MainCurrency;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Other.Item.MainCurrency
{
    public class SubPageMainCurrencyDetailView : Parts.Popup
    {
        [SerializeField] private CommonSoundType _closeButtonSoundType = default;
        [SerializeField] private NodeFactory _thumbnail = default;
        [SerializeField] private Text _totalMainCurrencyTextView = default;
        [SerializeField] private Text _paidMainCurrencyTextView = default;
        [SerializeField] private Text _freeMainCurrencyTextView = default;
        [SerializeField] private NodeFactory _slideListGViewNode = default;
        [SerializeField] private Button _closeButton = default;
        [SerializeField] private Animator _subPageOpenCloseAnimator = default;

        /// <summary>
        /// Starts null; Start's subscription binds the thumbnail from it when Bind sets a value.
        /// </summary>
        private readonly ReactiveProperty<IUserHaveCurrency> _userHaveCurrency =
            new ReactiveProperty<IUserHaveCurrency>();

        public override IEnumerator Open()
        {
            yield return _subPageOpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return _subPageOpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Close");
            // Deactivates the object only after the close animation has finished.
            gameObject.SetActive(false);
        }

        public IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        public void Bind(IUserHaveCurrency userHaveCurrency, bool isIOS)
        {
            _userHaveCurrency.Value = userHaveCurrency;
            // On click, plays the close sound and then runs PopupController.Instance.Close as a
            // coroutine; the inner subscription is disposed with this object through AddTo.
            OnClickCloseButton().Subscribe(_ =>
            {
                SoundPlayer.Instance.PlayCommonSound(_closeButtonSoundType);
                Observable.FromCoroutine(PopupController.Instance.Close)
                    .Subscribe(x => { Observable.FromCoroutine(Close); })
                    .AddTo(this);
            });
            // On iOS the slide list is left unbound and only the amount texts are filled.
            if (isIOS == false) InitSlideListView(userHaveCurrency.PaidMainCurrencyAmountList);
            InitCurrencyTextView(userHaveCurrency);
        }

        private void Initialize(IUserHaveCurrency userHaveCurrency)
        {
            _thumbnail.Instance.GetComponent<CommonItemThumbnail>()
                .Bind(userHaveCurrency.CommonItemThumbnailViewModel);
        }

        private void InitSlideListView(SlideListGViewModel.ISlideListG slideListG)
        {
            var slideListGView = _slideListGViewNode.Instance;
            var slideListGViewModel = slideListGView.GetComponent<SlideListGViewModel>();
            slideListGViewModel.Bind(slideListG);
        }

        private void InitCurrencyTextView(IUserHaveCurrency userHaveCurrency)
        {
            // Each text shows the model's value as given; the total is read from
            // TotalCurrencyAmount rather than summed from paid and free.
            _paidMainCurrencyTextView.text = userHaveCurrency.PaidMainCurrencyTotalAmount.ToString();
            _freeMainCurrencyTextView.text = userHaveCurrency.FreeMainCurrencyAmount.ToString();
            _totalMainCurrencyTextView.text = userHaveCurrency.TotalCurrencyAmount.ToString();
        }

        private void Start()
        {
            // A ReactiveProperty replays its current value on subscribe, and that value is null
            // before Bind, so the filter keeps Initialize from reading a null currency.
            _userHaveCurrency
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
