/*
 * Shows a popup message window for a list of messages. Bind builds the window's view model from
 * the messages, and BindLoadedModels attaches that model to the GenericMessageWindowView on the
 * page instance. ShowMessageWindow returns a stream that plays the messages once the popup opens
 * and then closes the popup. Nothing is loaded, so Bind has to run before BindLoadedModels, or the
 * view is bound to null.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Domains.MessageWindow;
using UI.Scripts.Interfaces.MessageWindow;
using UI.Scripts.PageViewModels.MessageWindow;
using UI.Scripts.Route;
using UI.Scripts.SubPage.MessageWindow;
using UniRx;

namespace UI.Scripts.PageTransitions
{
    public class GenericMessageWindowTransition : CommonSubPageTransition 
    {
        private IGenericMessageWindowViewModel _messageWindowViewModel;
        private GenericMessageWindowView _messageWindowView;

        public GenericMessageWindowTransition() { }
        
        public override IEnumerator LoadAsync()
        {
            yield return null;
        }

        public override void BindLoadedModels()
        {
            _messageWindowView = PageInstance.GetComponent<GenericMessageWindowView>();
            _messageWindowView.Bind(_messageWindowViewModel);
        }

        public void Bind(List<Message> messages)
        {
            _messageWindowViewModel = new GenericMessageWindowViewModel(messages);
        }
        
        /// <summary>
        /// Emits one Unit and completes. It waits for the first Open event while a view model is
        /// bound, then waits for PlayMessages to finish, then runs PopupController.Instance.Close
        /// as a coroutine.
        /// </summary>
        public IObservable<UniRx.Unit> ShowMessageWindow()
        {
            return TransitionEvent
                .Where(_ => _messageWindowViewModel != null)
                .Where(evnt => evnt == PopupTransition.Event.Open)
                .Select(_ => _messageWindowView.PlayMessages())
                .SelectMany(x => x)
                .Select(_ => Observable.FromCoroutine(_unit => PopupController.Instance.Close()))
                .SelectMany(x => x)
                .AsUnitObservable()
                .FirstOrDefault();
        }
    }
}
