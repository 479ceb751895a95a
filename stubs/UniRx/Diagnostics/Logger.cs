// Stand-in for UniRx (UniRx.Diagnostics): Logger, a named logger whose entries go to
// ObservableLogger.Listener.
using System;
using UnityEngine;

namespace UniRx.Diagnostics
{
    public class Logger
    {
        public Logger(string loggerName)
        {
            Name = loggerName;
        }

        public string Name { get; private set; }

        public virtual void Log(object message, UnityEngine.Object context = null)
        {
            Publish(LogType.Log, message, context, null);
        }

        public virtual void LogFormat(string format, params object[] args)
        {
            Publish(LogType.Log, string.Format(format, args), null, null);
        }

        public virtual void Error(object message, UnityEngine.Object context = null)
        {
            Publish(LogType.Error, message, context, null);
        }

        public virtual void ErrorFormat(string format, params object[] args)
        {
            Publish(LogType.Error, string.Format(format, args), null, null);
        }

        public virtual void Exception(Exception exception, UnityEngine.Object context = null)
        {
            Publish(LogType.Exception, exception != null ? exception.ToString() : null, context, exception);
        }

        private void Publish(LogType logType, object message, UnityEngine.Object context, Exception exception)
        {
            var text = message != null ? message.ToString() : "null";
            ObservableLogger.Publish(new LogEntry(Name, logType, DateTime.Now, text, context, exception, Environment.StackTrace));
        }
    }
}
