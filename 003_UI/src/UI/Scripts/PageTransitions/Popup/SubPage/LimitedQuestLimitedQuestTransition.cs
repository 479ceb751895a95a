/*
 * Prepares the limited-quest select sub-page for one event. LoadAsync fetches the event's quest
 * info and refreshes AP in parallel, and lowers the loading flag once both are done.
 * BindLoadedModels gives the view a view model built from the event ID alone. Bind(eventID) must
 * come first.
 */
using System.Collections;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.MyData;
using UI.Scripts.PageViewModels.EventLimitedQuest;
using UI.Scripts.Subpage.LimitedQuest;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class LimitedQuestLimitedQuestTransition : CommonSubPageTransition
    {
        ID _eventID;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // Watch streams can keep emitting. First takes one value and completes, so WhenAll can
            // finish.
            var viewModelPreloader = EventLimitedQuestComponent.Instance
                .WatchEventLimitedQuestInfo(_eventID)
                .First()
                .AsUnitObservable();

            var refreshAP = ConsumablePointData.Instance.RefleshAPModel();

            yield return Observable.WhenAll(
                    viewModelPreloader,
                    refreshAP)
                .Do(_ => _loading.Value = false)
                .ToYieldInstruction();
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<LimitedQuestSubpageView>();
            view.Bind(new LimitedQuestSelectSubpageViewModel(_eventID));
        }

        public void Bind(ID eventID)
        {
            _eventID = eventID;
        }
    }
}
