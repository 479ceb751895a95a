/*
 * Shows a paged list of information titles inside a popup, ten per page. Bind stores the view
 * model and parent, hooks the next and previous buttons, then draws page zero; each arrow click
 * moves _pageCount by one and redraws. Drawing destroys the current rows, instantiates one row
 * prefab per title in the page's index range, and shows each arrow only when there is more list in
 * that direction. Clicking a row opens its detail page and calls ChangeNew on both the title's
 * view model and the parent, passing the title's ID to the parent.
 */
using System.Collections;
using UI.Scripts.Interfaces.Infomation;
using UI.Scripts.Parts;
using UI.Scripts.Parts.RelicEnhancer;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage.View
{
    public class PastInformationListView : Parts.Popup
    {
        [SerializeField] private Animator _popupAnimation;

        [SerializeField] private Button _closeButton;

        [SerializeField, Header("お知らせ一覧のパーツ")] private GameObject _titleListGameObject;

        [SerializeField, Header("お知らせタイトル")] private NodeFactory _noticeViewNode;

        [SerializeField, Header("ボタンイベント"), Tooltip("進む")] private Button _inputNextListButton;

        [SerializeField, Tooltip("戻る")] private Button _inputPreviousListButton;

        private readonly ReactiveProperty<IPastInformationMainPageViewModel> _viewModel =
            new ReactiveProperty<IPastInformationMainPageViewModel>();

        /// <summary>
        /// Set in Bind and told through ChangeNew which title was clicked.
        /// </summary>
        private Information _parentView;
        /// <summary>
        /// Zero-based page index, changed only by the arrow buttons; the arrows are hidden at
        /// either end, which keeps it within the list's pages.
        /// </summary>
        private int _pageCount;

        private const int ONE_LIST_COUNT = 10;
        private const string INFORMATION_TITLENAME = "InformationList";

        /// <summary>
        /// Must run before any arrow click, since ViewTitleList reads both _viewModel.Value and
        /// _parentView.
        /// </summary>
        public void Bind(IPastInformationMainPageViewModel viewModel, Information parentView)
        {
            _viewModel.Value = viewModel;
            _parentView = parentView;
            InitialPage();
            ViewTitleList();
        }

        /// <summary>
        /// 表示するページを進む戻るボタンのイベント
        /// </summary>
        private void InitialPage()
        {
            _inputNextListButton.OnClickAsObservable(0).Subscribe(_ =>
            {
                _pageCount++;
                ViewTitleList();
            }).AddTo(this);

            _inputPreviousListButton.OnClickAsObservable(0).Subscribe(_ =>
            {
                _pageCount--;
                ViewTitleList();
            }).AddTo(this);
        }

        /// <summary>
        /// タイトルリストの表示する際の処理
        /// </summary>
        private void ViewTitleList()
        {
            var startCount = NowStartPageListCount();
            var endCount = NowEndPageListCount();

            // Shown on any page after the first; for example, page 2 starts at index 20, so
            // Previous is visible.
            _inputPreviousListButton.gameObject.SetActive(startCount != 0);
            // Hidden once the page's end reaches the list count; with 25 titles, page 2 ends at 25
            // and Next hides, and with no titles both arrows are hidden.
            _inputNextListButton.gameObject.SetActive(endCount != _viewModel.Value.TitleViewModelList.Count);
            _noticeViewNode.transform.DestroyChildren();
            for (var i = startCount; i < endCount; i++)
            {
                var titleViewModel = _viewModel.Value.TitleViewModelList[i];
                var titleListObject = Instantiate(_titleListGameObject, _noticeViewNode.transform);
                // Each row prefab must have a direct child named by INFORMATION_TITLENAME that
                // carries an InformationTitleView.
                var titleList = titleListObject.transform.Find(INFORMATION_TITLENAME);
                var titleView = titleList.GetComponent<InformationTitleView>();
                titleView.Bind(titleViewModel, true);
                titleView.OnInputActionAsObservable().Subscribe((type) =>
                {
                    if (type == UI.Scripts.Common.InputActionType.Click)
                    {
                        titleView.OpenDetilePageView();
                        titleViewModel.ChangeNew();
                        _parentView.ChangeNew(titleViewModel.ID);
                    }
                });
            }
        }

        /// <summary>
        /// 一覧リストの開始位置
        /// </summary>
        private int NowStartPageListCount()
        {
            // Page n starts at index ten times n; for example, page 3 starts at 30.
            return ONE_LIST_COUNT * _pageCount;
        }

        /// <summary>
        /// 一覧リストの終了位置
        /// </summary>
        private int NowEndPageListCount()
        {
            // The clamp lets the last page be short: with 23 titles, page 2 computes 30 and is cut
            // to 23.
            var currentLimit = NowStartPageListCount() + ONE_LIST_COUNT;
            if (currentLimit > _viewModel.Value.TitleViewModelList.Count)
            {
                currentLimit = _viewModel.Value.TitleViewModelList.Count;
            }

            return currentLimit;
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Open");
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync("SubPageIndexAnimation_Close");
            gameObject.SetActive(false);
        }

        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable(30);
        }

        private void Start()
        {
            OnClickCloseButton().Subscribe(_ => { PopupController.Instance.CloseStartAsCoroutine(); }).AddTo(this);

            // Runs once a view model is bound and sets the popup filter color to black with zero
            // alpha, making it fully transparent.
            _viewModel.Where(x => x != null)
                .Subscribe(_ =>
                {
                    PopupController.Instance.ChangeFilterColor(new Color(0, 0, 0, 0));
                }).AddTo(this);
        }
    }
}
