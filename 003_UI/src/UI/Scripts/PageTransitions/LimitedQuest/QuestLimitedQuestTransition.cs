using System.Collections;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Page.EventLimitedQuest;
using UI.Scripts.PageViewModels.EventLimitedQuest;
using UniRx;

namespace UI.Scripts.PageTransitions.LimitedQuest
{
    public class QuestLimitedQuestTransition : PageTransition
    {
        ID _eventID;
        
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            // CombineLatest emits only after both the event info and the gold refresh have
            // produced a value, and that first value clears the loading flag. The event info is
            // watched without end, so the load ends with that first value (the page watches on).
            return EventLimitedQuestComponent.Instance
                .WatchEventLimitedQuestInfo(_eventID)
                .CombineLatest(
                    ConsumableCurrencyData.Instance
                        .RefleshGold(),
                    (_val1,_val2) => UniRx.Unit.Default
                )
                .First()
                .Do(_ =>
                    {
                        _loading.Value = false;
                    }
                )
                .ToYieldInstruction();
        }

        public override void BindLoadedModels()
        {
            var questPageView = this._pageInstance.gameObject.GetComponent<QuestPageView>();
            var questPageViewModel = new LimitedQuestQuestPageViewModel(_eventID);
            questPageView.Bind(questPageViewModel);
        }

        /// <summary>
        /// Call this before LoadAsync, because both the load and the bind use this event ID.
        /// </summary>
        public void Bind(ID eventID)
        {
            _eventID = eventID;
        }
    }
}
