// Stand-in for UniRx (UniRx.Diagnostics): LogEntry, one line written through a Logger.
using System;
using UnityEngine;

namespace UniRx.Diagnostics
{
    public struct LogEntry
    {
        public LogEntry(string loggerName, LogType logType, DateTime timestamp, string message, UnityEngine.Object context = null, Exception exception = null, string stackTrace = null, object state = null)
            : this()
        {
            LoggerName = loggerName;
            LogType = logType;
            Timestamp = timestamp;
            Message = message;
            Context = context;
            Exception = exception;
            StackTrace = stackTrace;
            State = state;
        }

        public string LoggerName { get; private set; }
        public LogType LogType { get; private set; }
        public string Message { get; private set; }
        public DateTime Timestamp { get; private set; }
        public UnityEngine.Object Context { get; private set; }
        public Exception Exception { get; private set; }
        public string StackTrace { get; private set; }
        public object State { get; private set; }

        public override string ToString()
        {
            var text = Exception != null ? Exception.ToString() : Message;
            return "[" + Timestamp + "][" + LoggerName + "][" + LogType + "]" + text;
        }
    }
}
