/*
 * Prepares the main page of a limited-quest event. Bind stores the event ID, and LoadAsync waits
 * for that event's info and an AP refresh. BindLoadedModels gives the ID to the page's view model,
 * so Bind must come before LoadAsync.
 */
using System.Collections;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Domains.Event;
using UI.Scripts.Page.EventLimitedQuest;
using UI.Scripts.PageViewModels.EventLimitedQuest;
using UniRx;

namespace UI.Scripts.PageTransitions.LimitedQuest
{
    public class LimitedQuestMainTransition : PageTransition
    {
        ID _eventID;
        
        public void Bind(ID eventID)
        {
            _eventID = eventID;
        }

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            EventLimitedQuestComponent.Instance.FlagAsDirty();
            // Not an iterator, so the flag is set as soon as LoadAsync is called. Merge completes
            // only when both the first event-info value and the AP refresh have completed, and
            // Last emits then. So loading clears once both are done.
            return EventLimitedQuestComponent.Instance
                .WatchEventLimitedQuestInfo(_eventID)
                .First()
                .AsUnitObservable()
                .Merge(
                    GameUserComponent.Instance.RefleshAP()
                )
                .Last()
                .Do(_ =>
                    {
                        _loading.Value = false;
                    }
                )
                .ToYieldInstruction();
        }

        public override void BindLoadedModels()
        {
            var mainPageView = this._pageInstance.gameObject.GetComponent<MainPageView>();
            mainPageView.Bind(new LimitedQuestMainViewModel(_eventID));
        }
    }
}
