/*
 * Shows a data linkage code popup whose labels and buttons are driven by a view model. Bind only
 * stores the view model in a reactive property. Start subscribes to that property, and each
 * non-null value runs Initialize, which wires the buttons and binds the ID, password, issue time
 * and time limit labels. A ReactiveProperty sends its current value to a new subscriber, so a Bind
 * made before Start still reaches Initialize. Close plays the closing animation before
 * deactivating, and the close button goes through the shared PopupController.
 */
using System.Collections;
using UI.Scripts.Interfaces.Other;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class DataLinkageView : Parts.Popup
    {
        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private Button _closeButton;
        [SerializeField] private Text _idNumberText;
        [SerializeField] private Button _idCopyButton;
        [SerializeField] private Text _passwordText;
        [SerializeField] private Button _passwordCopyButton;
        [SerializeField] private Text _issueTimeText;
        [SerializeField] private Text _timeLimitText;
        [SerializeField] private Button _codeIssuanceButton;
        
        /// <summary>
        /// Holds the bound view model. Button handlers read Value at click time, so they call the
        /// view model that was bound most recently.
        /// </summary>
        private ReactiveProperty<IDataLinkageViewModel> _viewModel = new ReactiveProperty<IDataLinkageViewModel>();

        private const string POPUP_ANIMATION_OPEN = "PopupAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "PopupAnimation_Close";

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        public void Bind(IDataLinkageViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void SetButtons()
        {
            // The code issuance button is wired on every platform, before the platform check below
            // can return early.
            _codeIssuanceButton
                .OnClickAsObservable()
                .Subscribe(
                    _ => _viewModel.Value.OnClickCodeIssuanceButton())
                .AddTo(this);

            // On any platform other than AppStore, both copy buttons are hidden and the return
            // skips wiring their clicks.
            if (_viewModel.Value.PlatformType != PlatformType.AppStore)
            {
                _idCopyButton.gameObject.SetActive(false);
                _passwordCopyButton.gameObject.SetActive(false);
                return;
            }

            _idCopyButton
                .OnClickAsObservable()
                .Subscribe(
                    _ => _viewModel.Value.OnClickIdCopyButton())
                .AddTo(this);

            _passwordCopyButton
                .OnClickAsObservable()
                .Subscribe(
                    _ => _viewModel.Value.OnClickPasswordCopyButton())
                .AddTo(this);
        }

        private void Initialize(IDataLinkageViewModel viewModel)
        {
            // SetButtons reads the property's Value rather than this argument; the two match
            // because Initialize is called from the property's own subscription.
            SetButtons();

            viewModel
                .LinkageID
                .SubscribeToText(_idNumberText)
                .AddTo(this);

            viewModel
                .LinkagePassword
                .SubscribeToText(_passwordText)
                .AddTo(this);

            viewModel
                .IssueTime
                .Subscribe(x =>
                           {   
                               // A default value gives empty text, so an unset time leaves the
                               // label blank instead of printing the default date. Any other value
                               // is shown as year/month/day with 24-hour time to the minute.
                               var timeText = x == default ? string.Empty : x.ToString("yyyy/MM/dd HH:mm");
                               _issueTimeText.text = timeText;
                           })
                .AddTo(this);

            viewModel
                .TimeLimit
                .Subscribe(x =>
                           {
                               // Same rule as the issue time: a default value leaves the label
                               // blank.
                               var timeText = x == default ? string.Empty : x.ToString("yyyy/MM/dd HH:mm");
                               _timeLimitText.text = timeText;
                           })
                .AddTo(this);
        }

        private void Start()
        {
            // The property starts out null, and the filter skips it, so Initialize only runs with
            // a bound view model.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);

            OnClickCloseButton()
                .Subscribe((_) => { PopupController.Instance.CloseStartAsCoroutine(); })
                .AddTo(this);
        }
    }
}
