/*
 * Arena main screen model that extends the category plate model. It holds the header, personal
 * data and ranking child models. It also exposes streams for start and end times, session begin
 * and end, promotion, demotion and reward results, and flags for session state and the invalid
 * battle popup.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IArenaMainViewModel : ICategoryPlateViewModel
    {
        IHavePointHeaderArenaCoinViewModel HavePointHeaderArenaCoinViewModel { get; }
        IArenaParsonalDataViewModel ArenaParsonalDataViewModel { get; }

        //開催開始時刻
        IObservable<TimeSpan> ArenaStartTimeAsObservable { get; }

        //本戦開始時刻
        IObservable<TimeSpan> ArenaEndTimeAsObservable { get; }

        IObservable<Unit> OnBeginArenaAsObservable { get; }
        IObservable<Unit> OnEndingArenaAsObservable { get; }
        /// <summary>
        /// Promotion and demotion both emit an IEndMatchResultViewModel that carries the ranking
        /// before and after.
        /// </summary>
        IObservable<IEndMatchResultViewModel> OnDemotingAsObservable { get; }
        IObservable<IEndMatchResultViewModel> OnPromotedAsObservable { get; }
        IArenaMainRankingViewModel ArenaMainRankingViewModel { get; }
        IHavePointHeaderBPViewModel HavePointHeaderBPViewModel { get; }
        IObservable<IEnumerable<IArenaRewardObtainViewModel>> ArenaRewardObtainViewModelAsObservable { get; }
        bool IsInSession { get; }
        bool ShouldShowInvalidBattlePopup { get; }

        /// <summary>
        /// UpdateArenaTime takes no arguments and returns nothing; it is the entry point for
        /// refreshing the time values.
        /// </summary>
        void UpdateArenaTime();
        void OnClickRewardListButton();
    }
}
