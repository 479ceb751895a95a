/*
 * Tracks when a time-limited quest opens and closes, storing absolute local times worked out from
 * remaining durations at construction. DateTime.MinValue in either time means no time was given.
 * IsAlwaysOpen and IsAlwayClose use this to pick the fixed cases, and otherwise CanChallenge
 * checks the clock on each read. OpenForTimeSpan returns a new open instance and leaves this one
 * as it is.
 */
using Program.Scripts.Domains.Item.QuestOpenItem;
using System;

namespace Program.Scripts.Domains.Quest.QuestBattle.LimitCondition
{
    public class OpenTimeLimit
    {
        #region フィールド
        private readonly bool _isOpen;
        private DateTime _endAt;
        private DateTime _nextStartAt;
        #endregion
        #region プロパティ

        /// <summary> 次のクエスト開始までの残り時間 </summary>
        public TimeSpan NextStartRemainTime
        {
            get
            {
                // Turns negative once the start time has passed.
                return _nextStartAt.Subtract(DateTime.Now);
            }
        }

        ///<summary> 現在のクエスト終了までの残り時間 </summary>
        public TimeSpan EndRemainTime
        {
            get
            {
                return _endAt.Subtract(DateTime.Now);
            }
        }

        /// <summary> チャレンジ可能 </summary>
        public bool CanChallenge
        {
            get
            {
                // Checks run in order: always open first, then the current open window, then
                // always closed, and last the upcoming start.
                if (IsAlwaysOpen)
                {
                    return true;
                }

                if (_isOpen)
                {
                    // While open, a challenge is allowed until the end time.
                    return _endAt > DateTime.Now;
                }

                if (IsAlwayClose)
                {
                    return false;
                }

                // When closed with a known start, a challenge is allowed once that start has
                // passed.
                return _nextStartAt < DateTime.Now;
            }
        }

        /// <summary> 常時解放か（時間制限なし） </summary>
        public bool IsAlwaysOpen
        {
            get { return _isOpen && _endAt.Equals(DateTime.MinValue); }
        }

        /// <summary> 常時クローズか（時間オーバー） </summary>
        public bool IsAlwayClose
        {
            get { return !_isOpen && _nextStartAt.Equals(DateTime.MinValue); }
        }

        /// <summary> カウントダウンが必要か </summary>
        public bool NeedCountDown
        {
            get { return !IsAlwaysOpen && !IsAlwayClose; }
        }

        public KeyType KeyType { get; private set; }

        #endregion

        public OpenTimeLimit(TimeSpan nextStartRemainTime, TimeSpan endRemainTime, bool isOpen, KeyType keyType)
        {
            var now = DateTime.Now;

            // A zero span maps to MinValue rather than now, so it reads as unset. Example: 0
            // seconds gives MinValue, and 60 seconds gives now plus one minute.
            _nextStartAt = nextStartRemainTime.Ticks == 0 ?
                DateTime.MinValue :
                now.Add(nextStartRemainTime);

            _endAt = endRemainTime.Ticks == 0 ?
                DateTime.MinValue :
                now.Add(endRemainTime);

            _isOpen = isOpen;
            KeyType = keyType;
        }

        /// <summary>
        /// Takes absolute times as given, and MinValue keeps its unset meaning here.
        /// </summary>
        public OpenTimeLimit(DateTime nextStartAt, DateTime endAt, bool isOpen, KeyType keyType)
        {
            _nextStartAt = nextStartAt;
            _endAt = endAt;
            _isOpen = isOpen;
            KeyType = keyType;
        }

        /// <summary>
        /// 空き時間制限の申請を行い、新しいインスタンスを返します
        /// </summary>
        public OpenTimeLimit OpenForTimeSpan(TimeSpan openTimeSpan)
        {
            // Keeps the start, sets the end to now plus the span, and marks the limit open. A zero
            // span gives an end equal to now rather than MinValue, so CanChallenge turns false
            // almost at once.
            return new OpenTimeLimit(
                _nextStartAt,
                DateTime.Now.Add(openTimeSpan),
                true,
                KeyType);
        }
    }
}
