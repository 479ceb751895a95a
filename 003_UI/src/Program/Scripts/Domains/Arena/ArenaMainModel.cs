/*
 * Bundles the arena's personal model, its ranking model, the two remaining TimeSpans and the
 * in-session flag, each kept in a readonly field behind a getter.
 */
using System;

namespace Program.Scripts.Domains.Arena
{
    public class ArenaMainModel
    {
        private readonly ArenaParsonalModel _arenaParsonalDataModel;
        private readonly ArenaMainRankingModel _arenaMainRankingModel;
        private readonly TimeSpan _beginningRemainSecondsOfArena;
        private readonly TimeSpan _endingRemainSecondsOfArena;
        private readonly bool _isInSession;

        /// <summary>
        /// Nested models are stored as given with no null checks, so a null one surfaces only when
        /// a caller dereferences the property.
        /// </summary>
        public ArenaMainModel(
                    ArenaParsonalModel arenaParsonalDataModel,
                    ArenaMainRankingModel arenaMainRankingModel,
                    TimeSpan beginningRemainSecondsOfArena,
                    TimeSpan endingRemainSecondsOfArena,
                    bool isInSession)
        {
            _arenaParsonalDataModel = arenaParsonalDataModel;
            _arenaMainRankingModel = arenaMainRankingModel;
            _beginningRemainSecondsOfArena = beginningRemainSecondsOfArena;
            _endingRemainSecondsOfArena = endingRemainSecondsOfArena;
            _isInSession = isInSession;
        }

        public ArenaParsonalModel ArenaParsonalDataModel { get { return _arenaParsonalDataModel; } }

        public ArenaMainRankingModel ArenaMainRankingModel { get { return _arenaMainRankingModel; } }

        /// <summary>
        /// Unlike Arena, this model keeps only the two remaining spans, not the previous-end and
        /// beginning DateTimes.
        /// </summary>
        public TimeSpan BeginningRemainSecondsOfArena { get { return _beginningRemainSecondsOfArena; } }

        public TimeSpan EndingRemainSecondsOfArena { get { return _endingRemainSecondsOfArena; } }

        public bool IsInSession { get { return _isInSession; } }
    }
}
