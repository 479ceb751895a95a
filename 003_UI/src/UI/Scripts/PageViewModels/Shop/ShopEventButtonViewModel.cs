/*
 * Rebuilds the shop's event button from the event list. If no target event is found, the button
 * gets an empty action with both flags false. Otherwise its action fetches the limited quest shop
 * mission transition, binds the event ID, selects the shop view and runs the transition.
 */
using System.Collections.Generic;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopEventButtonViewModel : EventButtonViewModel, IEventButtonViewModel
    {
        protected override IEventButtonViewModel Update(IList<Program.Scripts.Domains.Event.Event> events)
        {
            var targetEvent = GetTargetEvent(events);
            if (targetEvent == null)
            {
                // Observable.Empty completes without emitting, so this button has no action to
                // perform.
                EventButton = new ButtonViewModel(Observable.Empty<Unit>(), false, false);
                return this;
            }

            // GetTransition runs here, when Update is called, but the Do steps run each time the
            // button's observable is subscribed: first the event ID is bound, then the shop is
            // selected, then the transition runs.
            EventButton = new ButtonViewModel(Observable.Return(PopupController.Instance.GetTransition<LimitedQuestShopMissionTransition>())
                .Do(transition => transition.Bind(targetEvent.EventID))
                .Do(transition => transition.SetSelectShop())
                .Do(SingletonMonoBehaviour<TransitionController>.Instance.Transition)
                .AsUnitObservable(), true, true);

            // Both branches return this same instance after replacing EventButton.
            return this;
        }
    }
}
