/*
 * Popup that combines an event's mission list with its shop. LoadAsync takes the event's current
 * info once and builds both view models from it. BindLoadedModels passes both view models to the
 * view, together with the flags for which tab is selected. Callers set the event ID with Bind, and
 * may call SetSelectMission or SetSelectShop, before the transition runs. If neither is called,
 * both flags stay false.
 */
using System.Collections;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Event;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.Interfaces.Shop;
using UI.Scripts.PageViewModels.Event;
using UI.Scripts.PageViewModels.EventLimitedQuest;
using UI.Scripts.SubPage.LimitedQuest;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class LimitedQuestShopMissionTransition : CommonSubPageTransition
    {
        ID _eventID;

        IEventMissionListViewModel _missionViewModel;
        IShopShowcaseViewModel _shopViewModel;

        bool _isSelectedMission;
        bool _isSelectedShop;

        public LimitedQuestShopMissionTransition()
        {
        }
        
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // First makes the watched stream complete after one value, so the yield instruction
            // ends.
            yield return EventLimitedQuestComponent.Instance.WatchEventLimitedQuestInfo(_eventID)
                          .First()
                          .Do(eventInfo =>
                          {
                              _missionViewModel = new EventMissionListViewModel(eventInfo);
                          })
                          .Do(eventInfo =>
                          {
                              // The shop view model is built from the event's ShowCaseID together
                              // with the event ID.
                              _shopViewModel = new EventLimitedQuestShopShowcaseViewModel(eventInfo.ShowCaseID, _eventID);
                          })
                    .Do(_ => _loading.Value = false)
                          .AsUnitObservable()
                          .ToYieldInstruction();
            
        }

        public override void BindLoadedModels()
        {
            var view = GetPopupInstance<LimitedQuestShopMissionView>();
            
            view.Bind(_missionViewModel, _shopViewModel, _isSelectedMission, _isSelectedShop);
        }
        
        /// <summary>
        /// The two selectors keep the flags mutually exclusive. Whichever is called last wins.
        /// </summary>
        public void SetSelectMission()
        {
            _isSelectedMission = true;
            _isSelectedShop = false;
        }

        public void SetSelectShop()
        {
            _isSelectedMission = false;
            _isSelectedShop = true;
        }

        public void Bind(ID eventID)
        {
            _eventID = eventID;
        }
    }
}
