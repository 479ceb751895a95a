/*
 * Shows the message window popup for one message window ID and lets a coroutine wait until that
 * window closes. ShowMessageWindow gets the shared transition from PopupController, stores the ID,
 * starts the transition and then waits on OnMessageWindowFinish. During the transition, LoadAsync
 * fetches all message window info and keeps the entry whose Id matches. BindLoadedModels then
 * hands the resulting view model to the page's view. SetMessageWindowID must run before LoadAsync,
 * because the lookup reads the stored ID.
 */
using System.Collections;
using System.Linq;
using Program.Scripts.Components.MessageWindow;
using UI.Scripts.PageViewModels.MessageWindow;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.SubPage.MessageWindow;
using UniRx;

namespace UI.Scripts.PageTransitions
{
    public class MessageWindowTransition : CommonSubPageTransition
    {
        int _messageWindowID;
        MessageWindowViewModel _messagewindowViewModel;

        public override IEnumerator LoadAsync()
        {
            var yieldMessageWindowInfo = MessageWindowComponent.Instance.GetMessageWindowInfo().ToYieldInstruction();
            yield return yieldMessageWindowInfo;

            // If no entry matches, the view model field is left as it was.
            var messageGroup = yieldMessageWindowInfo
                .Result
                .FirstOrDefault(mw => (long)mw.Id == _messageWindowID);
            if (messageGroup != null)
            {
                _messagewindowViewModel = new MessageWindowViewModel(messageGroup);
            }
        }

        public override void BindLoadedModels()
        {
            PageInstance.GetComponent<MessageWindowView>().Bind(_messagewindowViewModel);
        }

        public void SetMessageWindowID(int messageWindowID)
        {
            _messageWindowID = messageWindowID;
        }

        /// <summary>
        /// Emits one Unit on the transition's first Close event. First then completes the stream,
        /// which ends the yield instruction built from it.
        /// </summary>
        public IObservable<UniRx.Unit> OnMessageWindowFinish()
        {
            return TransitionEvent
                .Where(e => e == Event.Close)
                .Select(_ => UniRx.Unit.Default)
                .First();
        }
        
        public static IEnumerator ShowMessageWindow(int messageWindowId)
        {
            var transition = PopupController.Instance.GetTransition<MessageWindowTransition>();
            transition.SetMessageWindowID(messageWindowId);

            TransitionController.Instance.Transition(transition);
            // Keeps the calling coroutine suspended until the window has closed.
            yield return transition.OnMessageWindowFinish().ToYieldInstruction();
            
        }
    }
}
