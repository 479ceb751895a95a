/*
 * Builds the state of the mission list page. It sorts the given missions, splits them by category
 * into daily, weekly and beginner tab lists, and exposes each tab's list view model as a reactive
 * property. A receive click on a single card in any tab is wrapped into a one-element array and
 * merged with the "receive all" stream, so both paths end in OnRequestReceive. OnRequestReceive
 * asks MissionComponent to grant the rewards and passes the outcome to OnReceiveResult. A
 * successful receive raises OnSuccessReceiveAsObservable before the base handling runs, and Reload
 * fetches the list again and rebuilds all three tabs through UpdateMissionList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Missions;
using Program.Scripts.Domains.Missions;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Present;
using UI.Scripts.Interfaces.Mission;
using UI.Scripts.PageViewModels.Mission;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels
{
    public class MissionListViewModel : MissionListViewModelAbstract, IMissionListViewModel
    {
        /// <summary>
        /// Passed as-is to MissionNaviCharaViewModel in the constructor.
        /// </summary>
        private const string MISSION_NAVI_ID = "Nav0002";

        /// <summary>
        /// Carries the batch built by OnClickAllReceive; InitializeReceiveProcess merges it with
        /// the single-card clicks.
        /// </summary>
        private Subject<Program.Scripts.Domains.Missions.Mission[]> _onClickAllReceiveSubject;
        /// <summary>
        /// Fires from OnSuccessReceive, once per successful receive, before the base class handles
        /// the result.
        /// </summary>
        private Subject<Unit> _onSuccessReceiveSubject;

        /// <summary>
        /// Holds the sorted list from the latest UpdateMissionList call and is replaced on each
        /// call.
        /// </summary>
        private IEnumerable<Program.Scripts.Domains.Missions.Mission> _missionList;

        private MissionTabListViewModel _dailyMissionList;
        private MissionTabListViewModel _weeklyMissionList;
        private MissionTabListViewModel _beginnerMissionList;

        /// <summary>
        /// Gets true after each list update if at least one beginner mission exists, and false
        /// otherwise.
        /// </summary>
        private IObserver<bool> _updateBeginnerMissionButton;

        public MissionListViewModel(
            IObserver<bool> updateBeginnerMissionButton,
            IEnumerable<Program.Scripts.Domains.Missions.Mission> missionList,
            Component parent
        )
        {
            // Both subjects must exist before InitializeReceiveProcess merges them into the
            // receive pipeline.
            _onClickAllReceiveSubject = new Subject<Program.Scripts.Domains.Missions.Mission[]>();
            _onSuccessReceiveSubject = new Subject<Unit>();

            // NOTE: OnDestroy(ミッション一覧ページを閉じた時)にSubscribeを解除する
            _subscriptions.AddTo(parent);
            
            // Must be assigned before UpdateMissionList runs, because that method pushes the
            // beginner flag to it.
            _updateBeginnerMissionButton = updateBeginnerMissionButton;

            // The tab lists must exist before UpdateMissionList fills them and before
            // InitializeReceiveProcess subscribes to their click streams.
            _dailyMissionList = new MissionTabListViewModel();
            _weeklyMissionList = new MissionTabListViewModel();
            _beginnerMissionList = new MissionTabListViewModel();
            NaviCharaViewModel = new MissionNaviCharaViewModel(MISSION_NAVI_ID);

            UpdateMissionList(missionList);

            // Subscribes once; each tab forwards clicks from whichever list it currently holds, so
            // later rebuilds need no new subscription here.
            InitializeReceiveProcess();
        }

        public IObservable<Program.Scripts.Domains.Missions.Mission[]> OnClickAllReceiveAsObservable()
        {
            return _onClickAllReceiveSubject;
        }

        public override IObservable<Unit> OnSuccessReceiveAsObservable()
        {
            return _onSuccessReceiveSubject;
        }
        
        public IReadOnlyReactiveProperty<ISlideListHViewModel> DailyMissionList => _dailyMissionList.ViewModel;

        public IReadOnlyReactiveProperty<ISlideListHViewModel> WeeklyMissionList => _weeklyMissionList.ViewModel;

        public IReadOnlyReactiveProperty<ISlideListHViewModel> BeginnerMissionList => _beginnerMissionList.ViewModel;

        /// <summary>
        /// Sends only missions whose condition is Completed; an empty result still goes out, and
        /// OnRequestReceive then ignores it.
        /// </summary>
        public void OnClickAllReceive(ISlideListHViewModel viewModel)
        {
            // Keeps only cards whose condition is Completed; Cast throws InvalidCastException for
            // any card that is not a MissionListCardViewModel.
            _onClickAllReceiveSubject.OnNext(viewModel.MissionListCardViewModels
                .Where(x => x.Condition.Value == ClearCondition.Completed)
                .Cast<MissionListCardViewModel>()
                .Select(x => x.Mission)
                .ToArray()
            );
        }

        private void UpdateMissionList(IEnumerable<Program.Scripts.Domains.Missions.Mission> missionList)
        {
            // GroupBy keeps source order inside each group, so each tab shows its missions in the
            // order SortMissions produced.
            _missionList = SortMissions(missionList);
            // Missions of any other category are grouped but never shown; for example, a list
            // holding only Daily missions leaves the weekly and beginner tabs with empty
            // sequences.
            var groupingMissions = _missionList.GroupBy(x => x.GetMissionCategory()).ToDictionary(x => x.Key, x => x.AsEnumerable());

            // A missing category still yields an empty sequence, so the tab is rebuilt and cards
            // from the previous update disappear.
            var daily = groupingMissions.ContainsKey(MissionCategory.Daily)
                ? groupingMissions[MissionCategory.Daily]
                : Enumerable.Empty<Program.Scripts.Domains.Missions.Mission>();
            _dailyMissionList.UpdateList(daily);

            var weekly = groupingMissions.ContainsKey(MissionCategory.Weekly)
                ? groupingMissions[MissionCategory.Weekly]
                : Enumerable.Empty<Program.Scripts.Domains.Missions.Mission>();
            _weeklyMissionList.UpdateList(weekly);

            var beginner = groupingMissions.ContainsKey(MissionCategory.Beginner)
                ? groupingMissions[MissionCategory.Beginner]
                : Enumerable.Empty<Program.Scripts.Domains.Missions.Mission>();
            // The button flag is sent before the beginner list is rebuilt.
            _updateBeginnerMissionButton.OnNext(beginner.Any());
            _beginnerMissionList.UpdateList(beginner);
        }

        private void InitializeReceiveProcess()
        {
            // NOTE: くくり方が違うだけで処理は全て同じにするのでまとめる
            var transition = Observable.Merge(
                _dailyMissionList.OnClickReceiveAsObservable(),
                _weeklyMissionList.OnClickReceiveAsObservable(),
                _beginnerMissionList.OnClickReceiveAsObservable()
            ).Select(mission => new[] { mission });
            
            // Single-card clicks and "receive all" batches share one subscriber, so both produce
            // requests the same way.
            Observable
                .Merge(transition, OnClickAllReceiveAsObservable())
                .Subscribe(OnRequestReceive)
                .AddTo(_subscriptions);
        }
        
        /// <summary>
        /// One request per batch, with the mission type taken from the first mission, so a batch is
        /// assumed to hold one type; an empty array sends no request.
        /// </summary>
        private void OnRequestReceive(Program.Scripts.Domains.Missions.Mission[] requestMissions)
        {
            if (requestMissions.Length == 0) return;
            // Only the first mission's type is used for the request; for example, a batch of three
            // missions sends all three IDs under the first one's type.
            var missionType = requestMissions.First().MissionDetail.MissionType;
            // Each request subscription joins _subscriptions, so it ends with the page;
            // OnReceiveResult gets both the requested missions and the result.
            MissionComponent.Instance
                .ReceivingReward(missionType, requestMissions.Select(x => x.ID).ToList())
                .Subscribe(result => OnReceiveResult(requestMissions, result))
                .AddTo(_subscriptions);
        }

        protected override void OnSuccessReceive(ReceivePresentResult result)
        {
            // Listeners on OnSuccessReceiveAsObservable are notified before the base class
            // processes the result.
            _onSuccessReceiveSubject.OnNext(Unit.Default);
            base.OnSuccessReceive(result);
        }

        protected override void Reload()
        {
            // Fire-and-forget: this subscription is not added to _subscriptions.
            MyData.NotificationSummaryData.RefreshNotificationSummary().Subscribe();
            // The fetched list goes through UpdateMissionList, which replaces the view models of
            // all three tabs.
            MissionComponent.Instance.GetMissionList().Subscribe(UpdateMissionList).AddTo(_subscriptions);
        }
    }
}
