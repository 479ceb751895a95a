/*
 * Creates a new guild from a name the user typed and reports the result to the view.
 * OnClickEstablishButton runs GuildComponent's CreateGuild coroutine and routes each result type
 * either to a subject or to the generic error popup. OnClickMyGuildButton closes every open popup
 * and then moves to the my-guild page.
 */
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Page.Transition;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice
{
    public class GuildFormationViewModel : IGuildFormationViewModel
    {
        public GuildFormationViewModel()
        {
        }

        private readonly Subject<Unit> _duplicatedNameSubject = new Subject<Unit>();
        private Subject<Unit> _createGuildSuccessPopupSubject = new Subject<Unit>();
        private Subject<Unit> _createGuildFailurePopupSubject = new Subject<Unit>();

        public IObservable<Unit> RequestWarningDuplicatedName { get { return _duplicatedNameSubject; }  }
        public IObservable<Unit> ShowEstablishSuccessPopup { get { return _createGuildSuccessPopupSubject; } }
        public IObservable<Unit> ShowEstablishFailurePopup { get { return _createGuildFailurePopupSubject; } }

        public void OnClickMyGuildButton()
        {
            // All popups are closed before the page transition starts.
            PopupController.Instance.CloseAllStartAsCoroutine();

            SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<MyGuildTransitionForUpdate>(false);
        }

        public void OnClickEstablishButton(string guildName)
        {
            Observable.StartAsCoroutine(GuildComponent.Instance.CreateGuild(guildName),
                (createGuildResult) =>
                {
                    // Success, AlreadyBelongs and DuplicateGuildName each emit on their own
                    // subject. AlreadyBelongs uses the failure popup, while a duplicate name only
                    // raises the name warning, so no success or failure popup is shown.
                    switch (createGuildResult.Type)
                    {
                        case CreateGuildResultType.Success:
                            {
                                _createGuildSuccessPopupSubject.OnNext(Unit.Default);

                            }
                            break;
                        case CreateGuildResultType.AlreadyBelongs:
                            {
                                _createGuildFailurePopupSubject.OnNext(Unit.Default);
                                
                            }
                            break;
                        case CreateGuildResultType.DuplicateGuildName:
                            {
                                _duplicatedNameSubject.OnNext(Unit.Default);
                                break;
                            }
                        case CreateGuildResultType.Unknow:
                            {
                                // Only this case reads createGuildResult.Error. Its code is cast
                                // to int and passed with the exception, so the popup receives that
                                // code instead of 0.
                                ErrorPopupController.
                                ShowErrorPopup
                                (new GuildOperationException("ギルド作成が失敗しました"), (int)createGuildResult.Error.Code);
                            }
                            break;
                    }
                },
                (ex) =>
                {
                    // An exception from the coroutine itself has no result to take a code from, so
                    // it is wrapped and shown with code 0.
                    ErrorPopupController.
                    ShowErrorPopup(new GuildOperationException(ex), 0);
                });
        }


    }
}
