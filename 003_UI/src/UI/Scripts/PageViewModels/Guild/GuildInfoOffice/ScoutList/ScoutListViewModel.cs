/*
 * Backs the scout list popup: it holds the slide list of scout cards and runs the refuse-all flow.
 * The bulk reject button only emits a confirm event; the confirm popup's button then calls
 * RefuseAllScout and maps the result type to the success or failure subject the view listens to.
 * RefreshListsAndNoticeIcon forwards to the parent page's refresh subject so the parent reloads.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Popup;
using UniRx;
using UnityEngine;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Exceptions;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice.ScoutList
{
    public class ScoutListViewModel : IScoutListViewModel
    {

        /// <summary>
        /// Owned by the parent page; emitting on it reloads the parent's scouts and guilds.
        /// </summary>
        private readonly IObserver<Unit> _refreshListAndNoticeIconSubject;
        private readonly Subject<Unit> _showConfirmBulkReject = new Subject<Unit>();
        private readonly Subject<Unit> _showBulkReject = new Subject<Unit>();
        private readonly Subject<Unit> _showBulkRejectFail = new Subject<Unit>();

        public ScoutListViewModel(IObserver<Unit> refreshListAndNoticeIconSubject, ISlideListGuildViewModel slideList)
        {
            SlideList = slideList;
            _refreshListAndNoticeIconSubject = refreshListAndNoticeIconSubject;
        }

        public ISlideListGuildViewModel SlideList { get; private set; }

        public void OnClickBulkRejectButton()
        {
            _showConfirmBulkReject.OnNext(Unit.Default);
        }

        public IObservable<Unit> ShowConfirmBulkReject =>
            _showConfirmBulkReject;

        public IObservable<Unit> ShowBulkRejectFail =>
            _showBulkRejectFail;

        /// <summary>
        /// Called from the confirm popup, not from the list button, so the server call runs only
        /// after confirmation.
        /// </summary>
        public void OnClickPopupBulkRejectButton()
        {

            var shortLoadingObject = PageTransitions.LoadingShortTransition.StartLoading();
            GuildScoutForGameUserComponent.Instance.RefuseAllScout()
                // Closes the indicator once the request finishes, whether it succeeds or fails.
                .Finally(() => PageTransitions.LoadingShortTransition.EndLoading(shortLoadingObject))
                .Subscribe(refusedScoutResult =>
                {
                    // No default case: a result type not listed here only closes the indicator.
                    switch (refusedScoutResult.Type)
                    {
                        case RefusedScoutResultType.Success:
                            _showBulkReject.OnNext(Unit.Default);
                            break;
                        case RefusedScoutResultType.ScoutDeleted:
                            _showBulkRejectFail.OnNext(Unit.Default);
                            break;
                        case RefusedScoutResultType.Unknown:
                            // The server error code is cast to int and passed as the popup's code.
                            ErrorPopupController.ShowErrorPopup(
                                new GuildOperationException("ギルドスカウトの却下が失敗しました", nameof(ScoutListViewModel) + ".cs"),
                                (int)refusedScoutResult.Error.Code
                            );
                            break;
                    }
                });
        }        

        public IObservable<Unit> ShowBulkReject =>
    _showBulkReject;

        /// <summary>
        /// オファー一覧、ギルドリストのアイコン表示を更新するサブジェクトをNextする
        /// </summary>
        public void RefreshListsAndNoticeIcon()
        {
            // Reloads the parent page's scout list and guild list through the shared subject.
            _refreshListAndNoticeIconSubject.OnNext(Unit.Default);
        }
    }
}
