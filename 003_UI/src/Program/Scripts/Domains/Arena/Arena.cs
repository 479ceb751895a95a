/*
 * Immutable snapshot of arena timing: two TimeSpans, two DateTimes and a session flag, each set by
 * the constructor and exposed through a read-only property.
 */
using System;
using UniRx;

namespace Program.Scripts.Domains.Arena
{
    public class Arena
    {
        /// <summary>
        /// Despite "Seconds" in their names, the two remain fields hold TimeSpans, so callers
        /// choose the unit when reading them.
        /// </summary>
        private readonly TimeSpan _beginningRemainSecondsOfArena;
        private readonly TimeSpan _endingRemainSecondsOfArena;
        private readonly DateTime _endingTimeOfPreviousArena;
        private readonly DateTime _beginningTimeOfSecondsArena;
        private readonly bool _isInSession;

        public Arena(
            TimeSpan beginningRemainSecondsOfArena,
            TimeSpan endingRemainSecondsOfArena,
            DateTime endingTimeOfPreviousArena,
            DateTime beginningTimeOfSecondsArena,
            bool isInSession)
        {
            _beginningRemainSecondsOfArena = beginningRemainSecondsOfArena;
            _endingRemainSecondsOfArena = endingRemainSecondsOfArena;
            this._endingTimeOfPreviousArena = endingTimeOfPreviousArena;
            this._beginningTimeOfSecondsArena = beginningTimeOfSecondsArena;
            _isInSession = isInSession;
        }

        public TimeSpan BeginningRemainSecondsOfArena
        {
            get { return _beginningRemainSecondsOfArena; }
        }

        /// <summary>
        /// The property name differs from its field: BeginningTimeSecondsOfArena returns
        /// _beginningTimeOfSecondsArena, taken from the beginningTimeOfSecondsArena argument.
        /// </summary>
        public DateTime BeginningTimeSecondsOfArena
        {
            get { return _beginningTimeOfSecondsArena; }
        }

        public TimeSpan EndingRemainSecondsOfArena
        {
            get { return _endingRemainSecondsOfArena; }
        }

        public DateTime EndingTimeOfPreviousArena
        {
            get { return _endingTimeOfPreviousArena; }
        }

        /// <summary>
        /// Stored as given; nothing here checks it against the times.
        /// </summary>
        public bool IsInSession
        {
            get { return _isInSession; }
        }
    }
}
