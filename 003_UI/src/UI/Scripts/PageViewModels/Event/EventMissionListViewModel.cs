/*
 * Builds the event mission list page from the mission list that MissionComponent streams for one
 * event, and rebuilds the whole model on each emission. Each Update replaces the slide list, the
 * claim-all button and the navigator character, and rewires the stream of successful claims that
 * OnSuccessReceiveAsObservable hands out. Single-row and bulk claims both go through ClaimRewards,
 * which sends mission IDs to ReceiveEventReward and passes each result to OnReceiveResult. Reload
 * marks event quest data dirty and requests a fresh mission list for the same event.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Components.Missions;
using Program.Scripts.Domains.Missions;
using Program.Scripts.Domains.Present;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.PageViewModels.Mission;
using UI.Scripts.PageViewModels.PartsViewModels;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Event
{
    using Mission = Program.Scripts.Domains.Missions.Mission;

    public class EventMissionListViewModel : MissionListViewModelAbstract, IEventMissionListViewModel
    {
        private IMissionEventInfo _eventInfo;
        private IObservable<Unit> _rewardReceivedStream;
        
        public EventMissionListViewModel(IMissionEventInfo eventInfo)
        {
            _eventInfo = eventInfo;
        }

        public Interfaces.Parts.IButtonViewModel ClaimAllButton { get; private set; }
        public ISlideListHViewModel MissionList { get; private set; }
        public IEventMissionNaviCharaViewModel EventNaviCharaViewModel => (EventMissionNaviCharaViewModel) NaviCharaViewModel;

        public IObservable<IEventMissionListViewModel> Watch()
        {
            return MissionComponent.Instance.WatchEventMissionList(_eventInfo.EventType, _eventInfo.EventID)
                .Select(Update);
        }

        /// <summary>
        /// The claim-all action is a cold observable over this update's missions, so the cleared
        /// ones are collected only when the button fires. For example, with A cleared, B not
        /// cleared and C already received, the button is enabled and a press claims [A].
        /// </summary>
        IEventMissionListViewModel Update(IList<Mission> missions)
        {
            MissionList = new SlideListHViewModel(SortMissions(missions));

            // Bulk-claim results are pushed into this subject through Do so they can be merged
            // with single-row claims below into one success stream.
            var notRewardClaimedStream = new Subject<ReceivePresentResult>();
            
            ClaimAllButton = new ButtonViewModel(
                missions.ToObservable()
                    .Where(mission => mission.MissionDetail.IsCleared())
                    .ToArray()
                    .SelectMany(ClaimRewards)
                    .Do(notRewardClaimedStream.OnNext)
                    .AsUnitObservable(),
                missions.Any(mission => mission.MissionDetail.IsCleared()));

            // A single row's mission is wrapped in a one-element array to share ClaimRewards with
            // the bulk path. Only Success results pass. The field is set only here, so
            // OnSuccessReceiveAsObservable has a stream only after Watch has emitted at least
            // once.
            _rewardReceivedStream = MissionList.OnClickReceiveAsObservable()
                .Select(mission => new[] {mission})
                .SelectMany(ClaimRewards)
                .Merge(notRewardClaimedStream)
                .Where(result => result.Type == ReceivePresentResultType.Success)
                .AsUnitObservable();

            NaviCharaViewModel = new EventMissionNaviCharaViewModel(
                _eventInfo.ResourceID,
                GetOnTransitionVoiceType(missions),
                _eventInfo.EventType);
            
            return this;
        }
        
        private IObservable<ReceivePresentResult> ClaimRewards(Mission[] missions)
        {
            return MissionComponent.Instance
                .ReceiveEventReward(
                    _eventInfo.EventType,
                    _eventInfo.EventID,
                    missions
                        .AsEnumerable()
                        .Select(mission => mission.ID)
                        .ToList())
                .Do(result =>
                {
                    OnReceiveResult(missions, result);
                });
        }
        
        public override IObservable<Unit> OnSuccessReceiveAsObservable()
        {
            return _rewardReceivedStream;
        }
        
        protected override void Reload()
        {
            // Errors from the refresh are logged rather than thrown. The subscription is tied to
            // _subscriptions so it ends with them.
            EventLimitedQuestComponent.Instance.FlagAsDirty();
            MissionComponent.Instance
                .RefreshEventMissionList(_eventInfo.EventType, _eventInfo.EventID)
                .Subscribe(_ => { }, Debug.LogException)
                .AddTo(_subscriptions);
        }
        
        /// <summary>
        /// The checks run in order, so an all-done list never reaches Receivable. [cleared,
        /// received] gives CompleteDailyAndWeekly, [cleared, not cleared] gives Receivable, and
        /// [not cleared] gives NotReceivable. An empty list satisfies All and gives
        /// CompleteDailyAndWeekly.
        /// </summary>
        private OnTransitionVoiceType GetOnTransitionVoiceType(IList<Mission> missions)
        {
            if (missions.All(mission => mission.MissionDetail.IsCleared() || mission.MissionDetail.IsRecieved()))
            {
                return OnTransitionVoiceType.CompleteDailyAndWeekly;
            }
            
            if (missions.Any(mission => mission.MissionDetail.IsCleared()))
            {
                return OnTransitionVoiceType.Receivable;
            }

            return OnTransitionVoiceType.NotReceivable;
        }
    }
}
