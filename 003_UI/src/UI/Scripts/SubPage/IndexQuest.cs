using System;
using System.Collections;
using UI.Scripts.Interfaces.MyPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    /// <summary>
    /// Quest sub-menu pop-up, laid out like the equipment one: main quests, special quests and,
    /// while an event runs, the event quests. Each button closes every open pop-up and then
    /// forwards to the view model.
    /// </summary>
    public class IndexQuest : Parts.Popup
    {
        [SerializeField] private Animator _openCloseAnimator;
        [SerializeField] private Button _closeButton;
        [SerializeField] private Button _mainQuestButton;
        [SerializeField] private Button _spQuestButton;
        [SerializeField] private Button _eventQuestButton;
        [SerializeField] private EventButtonView _eventButtonView;
        [SerializeField] private GameObject _clickNode;

        private readonly ReactiveProperty<IIndexQuestViewModel> _viewModel = new ReactiveProperty<IIndexQuestViewModel>();
        private IDisposable _screenTouchDisposable;

        public void Bind(IIndexQuestViewModel viewModel)
        {
            // Start subscribes later and gets this value replayed, so Bind may come before Open.
            _viewModel.Value = viewModel;
        }

        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            yield return _openCloseAnimator.PlayAsync("SubPageIndexQuest_Open");
        }

        public override IEnumerator Close()
        {
            yield return _openCloseAnimator.PlayAsync("SubPageIndexQuest_Close");
            // The pop-up may have been destroyed during the close animation.
            if (this != null)
            {
                gameObject.SetActive(false);
            }
        }

        private void Awake()
        {
            // Hidden until Open, which also delays Start until then.
            gameObject.SetActive(false);
        }

        private void Initialize(IIndexQuestViewModel viewModel)
        {
            _mainQuestButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickMainQuestButton();
            }).AddTo(this);
            _spQuestButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickSPQuestButton();
            }).AddTo(this);
            _eventQuestButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickEventQuestButton();
            }).AddTo(this);

            // The event quest entry is shown only while an event runs.
            _eventQuestButton.gameObject.SetActive(viewModel.IsDuringEvent);
            if (viewModel.EventButton != null)
            {
                _eventButtonView.Bind(viewModel.EventButton);
            }

            if (_screenTouchDisposable != null)
            {
                _screenTouchDisposable.Dispose();
            }
            var trigger = _clickNode.AddComponent<ObservableEventTrigger>();
            // Only the first tap outside closes the pop-up.
            _screenTouchDisposable = trigger.OnPointerClickAsObservable().First()
                .Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);
        }

        private void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
            _closeButton.OnClickAsObservable().Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine()).AddTo(this);
        }
    }
}
