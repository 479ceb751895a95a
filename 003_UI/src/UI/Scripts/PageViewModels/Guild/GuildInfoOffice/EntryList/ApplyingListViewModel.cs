/*
 * Drives the applying-list popup in two ways: it reloads the list whenever a card asks for an
 * update, and it cancels every join request the user has sent. Update requests arrive through the
 * slide list's UpdateObservable, which is subscribed once in the constructor and triggers the
 * ApplyingListTransition load and rebind. Bulk cancel takes two steps: the bulk cancel button only
 * emits ShowConfirmBulkCancel, and the request itself is sent only by
 * OnClickPopupBulkCancelButton. Each outcome goes out on its own Unit subject, which the view
 * turns into a popup.
 */
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice.EntryList
{
    public class ApplyingListViewModel : IApplyingListViewModel
    {
        public ApplyingListViewModel(ISlideListGuildViewModel slideList)
        {
            SlideListGuildViewModel = slideList;

            // Every update emitted by the slide list reloads this list, and that stream merges the
            // update streams of all the cards.
            SlideListGuildViewModel.UpdateObservable.Subscribe(UpdateList);
        }

        public ISlideListGuildViewModel SlideListGuildViewModel { get; private set; }

        private readonly Subject<Unit> _showConfirmBulkCancel = new Subject<Unit>();
        private readonly Subject<Unit> _showSuccessBulkCancel = new Subject<Unit>();
        private readonly Subject<Unit> _showFailureBulkCancel = new Subject<Unit>();
        private readonly Subject<Unit> _showEntryDoesNotExistBulkCancel = new Subject<Unit>();

        public IObservable<Unit> ShowConfirmBulkCancel { get { return _showConfirmBulkCancel; } }
        public IObservable<Unit> ShowSuccessBulkCancel { get { return _showSuccessBulkCancel; } }
        public IObservable<Unit> ShowFailureBulkCancel { get { return _showFailureBulkCancel; } }
        public IObservable<Unit> ShowEntryDoesNotExistBulkCancel { get { return _showEntryDoesNotExistBulkCancel; } }

        void UpdateList(Unit unit)
        {
            // LoadAsync runs as a coroutine, and BindLoadedModels is called only after it
            // finishes, so models are bound only once loading is done.
            var trasition = PopupController.Instance.GetTransition<ApplyingListTransition>();
            Observable.FromCoroutine(trasition.LoadAsync).Subscribe((x) =>
            {
                trasition.BindLoadedModels();
            });
        }

        public void TransitToMyGuild()
        {          

        }

        public void OnClickCloseButtonOfSuccessBulkCancel()
        {
           

        }

        public void OnClickCloseButtonOfFailureBulkCancel()
        {


        }

        #region 一括キャンセル
        public void OnClickBulkCancelButton()
        {
            // This only opens the confirmation. Nothing is sent until the confirm popup calls
            // OnClickPopupBulkCancelButton.
            _showConfirmBulkCancel.OnNext(Unit.Default);
        }

        public void OnClickPopupBulkCancelButton()
        {
            // Loading is ended on both the result path and the error path, so the overlay is
            // closed however the request finishes.
            PageTransitions.LoadingShortTransition.StartLoading(true);

            GuildJoinRequestForGameUserComponent.Instance.CancelAllEntry().Subscribe(
                (cacnelGuildEntryResult) =>
                {
                    PageTransitions.LoadingShortTransition.EndLoading(null);

                    // Each result type maps to exactly one subject. A type outside these three
                    // cases emits nothing, and no popup appears.
                    switch (cacnelGuildEntryResult.Type)
                    {
                        case CacnelGuildEntryResultType.Unknown:
                            {
                                _showFailureBulkCancel.OnNext(Unit.Default);
                                break;
                            }
                        case CacnelGuildEntryResultType.EntryDoesNotExist:
                            {
                                _showEntryDoesNotExistBulkCancel.OnNext(Unit.Default);
                                break;
                            }
                        case CacnelGuildEntryResultType.Success:
                            {
                                _showSuccessBulkCancel.OnNext(Unit.Default);
                                break;
                            }
                    }
                }, (ex) =>
                {
                    PageTransitions.LoadingShortTransition.EndLoading(null);

                    // A thrown error does not use the bulk failure popup. It is wrapped in
                    // GuildOperationException and sent to the generic error popup with code 0.
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex), 0);
                });
        }
        #endregion
    }
}
