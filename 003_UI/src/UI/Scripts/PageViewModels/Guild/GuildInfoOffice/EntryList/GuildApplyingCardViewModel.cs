/*
 * Backs one card in the applying list by holding the guild's display data and the entry record,
 * and it cancels that single join request. The card's cancel button only emits
 * ShowConfirmCancelApplicationPopup, and OnClickCancelPopupButton then sends the request using the
 * entry's ID. Closing the success popup or pressing the failure popup button emits
 * UpdateObservable. SlideListGuildViewModel merges that stream across all cards, so the parent
 * list reloads.
 */
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using UI.Scripts.PageTransitions;
using UI.Scripts.Interfaces.Guild;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice.EntryList
{
    public class GuildApplyingCardViewModel : IGuildApplyingCardViewModel
    {
        public GuildApplyingCardViewModel(IGuildCardDataViewModel cardData, EntryInfoOfGuild entryInfoOfGuild)
        {
            CardData = cardData;
            // The entry is kept only for its ID, which is read when the cancel request is sent.
            _entryInfoOfGuild = entryInfoOfGuild;
        }

        public IGuildCardDataViewModel CardData { get; }

        private readonly Subject<Unit> _showConfirmCancelApplicationPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showSuccessPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showEntryDoesNotExistPopup = new Subject<Unit>();

        public IObservable<Unit> ShowConfirmCancelApplicationPopup { get { return _showConfirmCancelApplicationPopup; } }
        public IObservable<Unit> ShowSuccessPopup { get { return _showSuccessPopup; } }
        public IObservable<Unit> ShowFailurePopup { get { return _showFailurePopup; } }
        public IObservable<Unit> ShowEntryDoesNotExistPopup { get { return _showEntryDoesNotExistPopup; } }


        public void OnClickFaiurePopupButton()
        {
            // After a failure, this makes the parent list reload, just as closing the success
            // popup does.
            _updateObservable.OnNext(Unit.Default);

        }

        private readonly Subject<Unit> _updateObservable = new Subject<Unit>();
        private EntryInfoOfGuild _entryInfoOfGuild;

        public IObservable<Unit> UpdateObservable { get { return _updateObservable; } }

        public void OnClickCloseButtonOfSuccessPopup()
        {
            _updateObservable.OnNext(Unit.Default);
        }

        public void OnClickCancelPopupButton()
        {
            // The handle from StartLoading is kept so that both EndLoading calls below, on the
            // result path and the error path, receive it.
            var shortLoadingObject = PageTransitions.LoadingShortTransition.StartLoading(true);

            // An error from the cancel request ends the loading and shows the failure popup.
            GuildJoinRequestForGameUserComponent.Instance.CancelEntry(_entryInfoOfGuild.ID).Subscribe(
                (cacnelGuildEntryResult) =>
                {
                    PageTransitions.LoadingShortTransition.EndLoading(shortLoadingObject);

                    // The mapping matches the bulk cancel: Unknown shows the failure popup,
                    // EntryDoesNotExist shows its own popup, and Success shows the success popup.
                    // Any other value emits nothing.
                    switch (cacnelGuildEntryResult.Type)
                    {
                        case CacnelGuildEntryResultType.Unknown:
                            {
                                _showFailurePopup.OnNext(Unit.Default);
                                break;
                            }

                        case CacnelGuildEntryResultType.EntryDoesNotExist:
                            {
                                _showEntryDoesNotExistPopup.OnNext(Unit.Default);
                                break;
                            }

                        case CacnelGuildEntryResultType.Success:
                            {
                                _showSuccessPopup.OnNext(Unit.Default);
                                break;
                            }
                    }
                },
                (error) =>
                {
                    PageTransitions.LoadingShortTransition.EndLoading(shortLoadingObject);
                    _showFailurePopup.OnNext(Unit.Default);
                });
        }

        public void OnClickApplicationCancelButton()
        {
            // This only asks the view to confirm, and no request is made here.
            _showConfirmCancelApplicationPopup.OnNext(Unit.Default);
        }
    }
}
