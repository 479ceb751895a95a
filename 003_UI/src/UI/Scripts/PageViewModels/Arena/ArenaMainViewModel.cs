/*
 * Backs the main arena page: it builds the header, personal-data, ranking and reward view models
 * from the domain models passed in, and decides from a match result whether to announce a
 * promotion or a demotion. It also runs the countdown to the start or end of an arena session.
 * UpdateArenaTime is the tick: it counts down whichever phase IsInSession selects, publishes the
 * remaining time, and at zero fires a begin or ending event and starts GetNewArenaTime. That
 * coroutine refreshes both remaining times and IsInSession from ArenaComponent, and the flag it
 * sets pauses the tick until the request returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Arena;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions.Arena;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.Route;
using UI.Scripts.SubPage;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaMainViewModel : SubTutorialInvokerViewModel
        , IArenaMainViewModel
        , ICategoryPlateViewModel
    {
        #region Feilds
        private readonly IHavePointHeaderArenaCoinViewModel _havePointHeaderArenaCoinViewModel;
        private readonly IArenaParsonalDataViewModel _arenaParsonalDataViewModel;
        private readonly IArenaMainRankingViewModel _arenaMainRankingViewModel;
        private readonly IHavePointHeaderBPViewModel _havePointHeaderBPViewModel;
        private readonly ReactiveProperty<IEnumerable<IArenaRewardObtainViewModel>> _arenaRewardObtainViewModel =
            new ReactiveProperty<IEnumerable<IArenaRewardObtainViewModel>>();
        private readonly ReactiveProperty<TimeSpan> _arenaStartTime =
            new ReactiveProperty<TimeSpan>();
        private readonly ReactiveProperty<TimeSpan> _arenaEndTime =
            new ReactiveProperty<TimeSpan>();
        private readonly Subject<Unit> _onBeginArena =
            new Subject<Unit>();
        private readonly Subject<Unit> _onEndingArena =
            new Subject<Unit>();
        /// <summary>
        /// Remaining time of each phase. Only the one matching IsInSession is decremented per tick,
        /// and GetNewArenaTime overwrites both.
        /// </summary>
        private TimeSpan _beginningRemainSecondsOfArena;
        private TimeSpan _endingRemainSecondsOfArena;
        /// <summary>
        /// True while GetNewArenaTime runs. While it is set, UpdateArenaTime does nothing, so a
        /// reached zero does not start another request or fire its event again on every tick.
        /// </summary>
        private bool _isFetchingNewArenaTime;
        #endregion

        #region method
        public ArenaMainViewModel(
            IHavePointHeaderBPViewModel havePointHeaderBpViewModel
            , IHavePointHeaderArenaCoinViewModel havePointHeaderArenaCoinViewModel
            , IEnumerable<IArenaRewardModel> rewardModel
            , ArenaParsonalModel arenaParsonalModel
            , ArenaMainRankingModel arenaMainRankingModel
            , TimeSpan beginningRemainSecondsOfArena
            , TimeSpan endingRemainSecondsOfArena
            , bool isInSession
            , IEndMatchResultViewModel endMatchResult
            , bool shouldShowInvalidBattlePopup)
        {
            SubTutorialPage = SubTutorialPage.Arena;
            _havePointHeaderBPViewModel = havePointHeaderBpViewModel;
            _havePointHeaderArenaCoinViewModel = havePointHeaderArenaCoinViewModel;
            _arenaParsonalDataViewModel = new ArenaParsonalDataViewModel(arenaParsonalModel);
            _arenaMainRankingViewModel = new ArenaMainRankingViewModel(arenaMainRankingModel);
            this._beginningRemainSecondsOfArena = beginningRemainSecondsOfArena;
            this._endingRemainSecondsOfArena = endingRemainSecondsOfArena;
            this.IsInSession = isInSession;
            this.ShouldShowInvalidBattlePopup = shouldShowInvalidBattlePopup;
            
            // rewardModel may be null, and then the stored reward list is null. Select is
            // deferred, so each enumeration of the sequence creates fresh
            // ArenaRewardObtainViewModel instances.
            var arenaRewardObtainViewModelItemList = rewardModel?.Select(
                reward => (IArenaRewardObtainViewModel) new ArenaRewardObtainViewModel(reward.VirtualCurrencyAmount
                    , reward.SubCurrencyAmount
                    , reward.ClassName.Value)
            );
            _arenaRewardObtainViewModel.Value = arenaRewardObtainViewModelItemList;
            
            // 昇級
            if (endMatchResult != null
                && endMatchResult.RankingAfter.ClassID.Value % 3 == 2
                && endMatchResult.RankingBefore.ClassID.Value == endMatchResult.RankingAfter.ClassID.Value - 1)
            {
                // Promotion: the new class ID leaves remainder 2 when divided by 3 and is exactly
                // one above the old ID. For example, before 1 and after 2 passes, since 2 % 3 == 2
                // and 1 == 2 - 1. When the test fails, this property is never assigned and stays
                // null.
                OnPromotedAsObservable = Observable.Return(endMatchResult);
            }
            // 降級
            if (endMatchResult != null
                && endMatchResult.RankingAfter.ClassID.Value % 3 == 1 
                && endMatchResult.RankingBefore.ClassID.Value - 1 == endMatchResult.RankingAfter.ClassID.Value)
            {
                // Demotion: the new class ID leaves remainder 1 and is exactly one below the old
                // ID. For example, before 5 and after 4 passes, since 4 % 3 == 1 and 5 - 1 == 4. A
                // rise from 0 to 1 or a fall from 3 to 2 meets neither test, so neither stream is
                // set.
                OnDemotingAsObservable = Observable.Return(endMatchResult);
            }
        }

        public IHavePointHeaderBPViewModel HavePointHeaderBPViewModel => _havePointHeaderBPViewModel;
        public IObservable<IEnumerable<IArenaRewardObtainViewModel>> ArenaRewardObtainViewModelAsObservable =>
            _arenaRewardObtainViewModel;
        public IHavePointHeaderArenaCoinViewModel HavePointHeaderArenaCoinViewModel => _havePointHeaderArenaCoinViewModel;
        public IArenaParsonalDataViewModel ArenaParsonalDataViewModel => _arenaParsonalDataViewModel;
        public IObservable<TimeSpan> ArenaStartTimeAsObservable => _arenaStartTime.AsObservable();
        public IObservable<TimeSpan> ArenaEndTimeAsObservable => _arenaEndTime.AsObservable();
        public IObservable<Unit> OnBeginArenaAsObservable => _onBeginArena.AsObservable();
        public IObservable<Unit> OnEndingArenaAsObservable => _onEndingArena.AsObservable();
        public IObservable<IEndMatchResultViewModel> OnPromotedAsObservable { get; }
        public IObservable<IEndMatchResultViewModel> OnDemotingAsObservable { get; }
        
        public IArenaMainRankingViewModel ArenaMainRankingViewModel => _arenaMainRankingViewModel;
        public bool IsInSession { get; private set; }
        public bool ShouldShowInvalidBattlePopup { get; private set; }

        public void OnClickRewardListButton()
        {
        }
        
        public string CategoryName => "アリーナ";

        public void OnClickMyPageButton()
        {
            
        }

        /// <remarks>
        /// 1秒減らして、タイマーが設定された秒数に達したら、次の画面の計時なのでAPIから取得してViewに送る.
        /// </remarks>
        public void UpdateArenaTime()
        {
            if (_isFetchingNewArenaTime)
            {
                return;
            }
            
            // IsInSession picks the phase. True counts down to the session's end, and false counts
            // down to its beginning.
            if (this.IsInSession)
            {
                _endingRemainSecondsOfArena = TimeSpanExtention.CorrectTime(_endingRemainSecondsOfArena.Subtract(TimeSpan.FromSeconds(1))); 
                _arenaEndTime.Value = _endingRemainSecondsOfArena;
                // A value of zero or less after CorrectTime ends the phase. The refresh is started
                // first, and the ending event follows on the same tick.
                if (_arenaEndTime.Value.TotalSeconds <= 0)
                {
                    Observable
                        .FromCoroutine(GetNewArenaTime)
                        .Subscribe();
                    _onEndingArena.OnNext(Unit.Default);
                }
            }
            else
            {
                _beginningRemainSecondsOfArena = TimeSpanExtention.CorrectTime(_beginningRemainSecondsOfArena.Subtract(TimeSpan.FromSeconds(1)));
                _arenaStartTime.Value = _beginningRemainSecondsOfArena;
                if (_arenaStartTime.Value.TotalSeconds <= 0)
                {
                    Observable
                        .FromCoroutine(GetNewArenaTime)
                        .Subscribe();
                    // Clears ArenaComponent's arena status cache before announcing the start, so
                    // OnBeginArenaAsObservable listeners run after the cache is cleared.
                    ArenaComponent.Instance.ClearArenaStatusCache();
                    _onBeginArena.OnNext(Unit.Default);
                }
            }
        }

        /// <summary>
        /// Requests fresh arena information from ArenaComponent. On success it replaces both
        /// remaining times and IsInSession, so the next tick counts down whichever phase the
        /// response reports. On failure it only logs, and the stored time stays at or below zero.
        /// The next tick after the flag clears then reaches the zero branch again and repeats the
        /// request and its event.
        /// </summary>
        private System.Collections.IEnumerator GetNewArenaTime()
        {
            _isFetchingNewArenaTime = true;
            yield return ArenaComponent
                .Instance
                .GetInformation()
                .StartAsCoroutine(
                    arena =>
                    {
                        this._beginningRemainSecondsOfArena = arena.BeginningRemainSecondsOfArena;
                        this._endingRemainSecondsOfArena = arena.EndingRemainSecondsOfArena;
                        this.IsInSession = arena.IsInSession;
                    }
                    ,ex => Debug.LogError("Failed to get update arena time : " + ex.Message));
            // Runs once the request completes or fails, which lets UpdateArenaTime resume.
            _isFetchingNewArenaTime = false;
        }

        #endregion
    }
}
