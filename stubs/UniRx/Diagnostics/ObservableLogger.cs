// Stand-in for UniRx (UniRx.Diagnostics): ObservableLogger, the stream every Logger writes to.
using System;

namespace UniRx.Diagnostics
{
    public static class ObservableLogger
    {
        private static readonly Subject<LogEntry> _logPublisher = new Subject<LogEntry>();

        /// <summary>
        /// Every entry of every Logger, on the thread that wrote it.
        /// </summary>
        public static IObservable<LogEntry> Listener
        {
            get { return _logPublisher; }
        }

        internal static void Publish(LogEntry entry)
        {
            _logPublisher.OnNext(entry);
        }
    }
}
