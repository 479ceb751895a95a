/*
 * Copies a player's arena standing out of an ArenaParsonalModel into reactive properties. These
 * cover the beginner flag, class icon, winning streak, class name, ranking points, points needed
 * for the next class, overall rank and game counts. All values are set once in the constructor.
 * The page reads most of them as plain properties, reads the beginner flag as a stream, and gets
 * one combined change signal from OnModelChanged.
 */
using Program.Scripts.Domains.Arena;
using UI.Scripts.Interfaces.Arena;
using System.Collections.Generic;
using UniRx;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaParsonalDataViewModel: IArenaParsonalDataViewModel
    {
        private readonly ReactiveProperty<bool> _isBeginnerClass = new ReactiveProperty<bool>();
        private readonly ReactiveProperty<IArenaClassIconViewModel> _arenaClassIconViewModel = 
            new ReactiveProperty<IArenaClassIconViewModel>();
        private readonly ReactiveProperty<IArenaWinningStreakNumberViewModel> _arenaWinningStreakNumberViewModel =
            new ReactiveProperty<IArenaWinningStreakNumberViewModel>();
        private readonly ReactiveProperty<string> _arenaClassName = 
            new ReactiveProperty<string>();
        private readonly ReactiveProperty<int> _rankingPoint = 
            new ReactiveProperty<int>();
        private readonly ReactiveProperty<int> _needRPForNextArenaClass =
            new ReactiveProperty<int>();
        private readonly ReactiveProperty<int> _totalRank = 
            new ReactiveProperty<int>();
        private readonly ReactiveProperty<int> _totalGameCount = 
            new ReactiveProperty<int>();
        private readonly ReactiveProperty<int> _totalWinGameCount = 
            new ReactiveProperty<int>();
        private readonly ReactiveProperty<int> _totalLoseGameCount = 
            new ReactiveProperty<int>();

        public ArenaParsonalDataViewModel(ArenaParsonalModel arenaParsonalModel)
        {
            _isBeginnerClass.Value =
                arenaParsonalModel.IsBeginnerClass;
            // The class icon and winning streak are child view models built from the model's class
            // ID and streak count. Their own change streams are merged in OnModelChanged.
            _arenaClassIconViewModel.Value =
                new ArenaClassIconViewModel(arenaParsonalModel.ArenaClassIconModel.ArenaClassID);
            _arenaWinningStreakNumberViewModel.Value =
                new ArenaWinningStreakNumberViewModel(arenaParsonalModel.ArenaWinningStreakNumberModel
                    .WinningStreakNumber);
            _arenaClassName.Value =
                arenaParsonalModel.ArenaClassName;
            _rankingPoint.Value =
                arenaParsonalModel.RankingPoint;
            _needRPForNextArenaClass.Value =
                arenaParsonalModel.NeedRPForNextArenaClass;
            _totalRank.Value =
                arenaParsonalModel.TotalRank;
            _totalGameCount.Value =
                arenaParsonalModel.TotalGameCount;
            _totalWinGameCount.Value =
                arenaParsonalModel.TotalWinGameCount;
            _totalLoseGameCount.Value =
                arenaParsonalModel.TotalLoseGameCount;
        }
        
        /// <summary>
        /// A ReactiveProperty hands its current value to each new subscriber, so this stream
        /// reports the beginner flag as soon as it is subscribed.
        /// </summary>
        public IObservable<bool> IsBeginnerClassAsObservable => _isBeginnerClass.AsObservable();
        public IArenaClassIconViewModel ArenaClassIconViewModel => _arenaClassIconViewModel.Value;
        public IArenaWinningStreakNumberViewModel ArenaWinningStreakNumberViewModel =>
            _arenaWinningStreakNumberViewModel.Value;
        public string ArenaClassName => _arenaClassName.Value;
        public int RankingPoint => _rankingPoint.Value;
        public int NeedRPForNextArenaClass => _needRPForNextArenaClass.Value;
        public int TotalRank => _totalRank.Value;
        public int TotalGameCount => _totalGameCount.Value;
        public int TotalWinGameCount => _totalWinGameCount.Value;
        public int TotalLoseGameCount => _totalLoseGameCount.Value;

        /// <summary>
        /// Merges ten streams: the eight scalar properties through AsUnitObservable, plus the icon
        /// and streak view models' OnModelChanged. Because ReactiveProperty replays its current
        /// value, subscribing fires at once for each property, then again on any later change.
        /// </summary>
        public IObservable<Unit> OnModelChanged()
        {
            List<IObservable<Unit>> tasks
                = new List<IObservable<Unit>>()
                {
                    _isBeginnerClass.AsUnitObservable()
                    , _arenaClassIconViewModel.Value.OnModelChanged()
                    , _arenaWinningStreakNumberViewModel.Value.OnModelChanged()
                    , _arenaClassName.AsUnitObservable()
                    , _rankingPoint.AsUnitObservable()
                    , _needRPForNextArenaClass.AsUnitObservable()
                    , _totalRank.AsUnitObservable()
                    , _totalGameCount.AsUnitObservable()
                    , _totalWinGameCount.AsUnitObservable()
                    , _totalLoseGameCount.AsUnitObservable()
                };
            
            return Observable.Merge(tasks);
        }
    }
}
