// Stand-in for the Unity engine (UnityEngine): Debug and its logger, writing to the console and raising
// Application.logMessageReceived as Unity does.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);

        void LogException(Exception exception, Object context);
    }

    public interface ILogger : ILogHandler
    {
        ILogHandler logHandler { get; set; }

        bool logEnabled { get; set; }

        LogType filterLogType { get; set; }

        bool IsLogTypeAllowed(LogType logType);

        void Log(LogType logType, object message);

        void Log(LogType logType, object message, Object context);

        void Log(LogType logType, string tag, object message);

        void Log(LogType logType, string tag, object message, Object context);

        void Log(object message);

        void Log(string tag, object message);

        void Log(string tag, object message, Object context);

        void LogWarning(string tag, object message);

        void LogWarning(string tag, object message, Object context);

        void LogError(string tag, object message);

        void LogError(string tag, object message, Object context);

        void LogFormat(LogType logType, string format, params object[] args);

        void LogException(Exception exception);
    }

    public class Logger : ILogger
    {
        public Logger(ILogHandler logHandler)
        {
            this.logHandler = logHandler;
            logEnabled = true;
            filterLogType = LogType.Log;
        }

        public ILogHandler logHandler { get; set; }

        public bool logEnabled { get; set; }

        public LogType filterLogType { get; set; }

        public bool IsLogTypeAllowed(LogType logType)
        {
            // Unlike Unity, which lets only exceptions through when filterLogType is set to
            // Exception, this stub then allows every type. In other cases it agrees with Unity: a
            // type passes if it is Exception or if logType <= filterLogType, and only while
            // logEnabled is true. With the default filter Log (3), all types from Error (0)
            // through Log (3) pass.
            return logEnabled && (logType == LogType.Exception || filterLogType == LogType.Exception || logType <= filterLogType);
        }

        private static string Text(object message)
        {
            // Unity formats IFormattable messages with the invariant culture. This stub calls
            // plain ToString, so under a culture with a decimal comma a float such as 1.5 prints
            // as 1,5.
            return message == null ? "Null" : message.ToString();
        }

        public void Log(LogType logType, object message)
        {
            Log(logType, message, null);
        }

        public void Log(LogType logType, object message, Object context)
        {
            if (IsLogTypeAllowed(logType))
            {
                logHandler.LogFormat(logType, context, "{0}", Text(message));
            }
        }

        public void Log(LogType logType, string tag, object message)
        {
            Log(logType, tag, message, null);
        }

        public void Log(LogType logType, string tag, object message, Object context)
        {
            if (IsLogTypeAllowed(logType))
            {
                logHandler.LogFormat(logType, context, "{0}: {1}", tag, Text(message));
            }
        }

        public void Log(object message)
        {
            Log(LogType.Log, message);
        }

        public void Log(string tag, object message)
        {
            Log(LogType.Log, tag, message);
        }

        public void Log(string tag, object message, Object context)
        {
            Log(LogType.Log, tag, message, context);
        }

        public void LogWarning(string tag, object message)
        {
            Log(LogType.Warning, tag, message);
        }

        public void LogWarning(string tag, object message, Object context)
        {
            Log(LogType.Warning, tag, message, context);
        }

        public void LogError(string tag, object message)
        {
            Log(LogType.Error, tag, message);
        }

        public void LogError(string tag, object message, Object context)
        {
            Log(LogType.Error, tag, message, context);
        }

        public void LogFormat(LogType logType, string format, params object[] args)
        {
            if (IsLogTypeAllowed(logType))
            {
                logHandler.LogFormat(logType, null, format, args);
            }
        }

        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            if (IsLogTypeAllowed(logType))
            {
                logHandler.LogFormat(logType, context, format, args);
            }
        }

        public void LogException(Exception exception)
        {
            LogException(exception, null);
        }

        public void LogException(Exception exception, Object context)
        {
            if (logEnabled)
            {
                logHandler.LogException(exception, context);
            }
        }
    }

    // Writes to the console: errors and exceptions to standard error, the rest to standard output.
    internal sealed class ConsoleLogHandler : ILogHandler
    {
        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            var text = args == null || args.Length == 0 ? format : string.Format(format, args);
            Write(logType, text, Environment.StackTrace);
        }

        public void LogException(Exception exception, Object context)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.ToString());
        }

        private static void Write(LogType logType, string text, string stackTrace)
        {
            var line = logType == LogType.Log ? text : "[" + logType + "] " + text;
            if (logType == LogType.Log || logType == LogType.Warning)
            {
                Console.Out.WriteLine(line);
            }
            else
            {
                Console.Error.WriteLine(logType == LogType.Exception ? "[Exception] " + stackTrace : line);
            }
            Application.RaiseLog(text, stackTrace, logType);
        }
    }

    public static class Debug
    {
        private static readonly ILogger _logger = new Logger(new ConsoleLogHandler());

        public static ILogger unityLogger
        {
            get { return _logger; }
        }

        [Obsolete("Debug.logger is obsolete. Please use Debug.unityLogger instead")]
        public static ILogger logger
        {
            get { return _logger; }
        }

        public static void Log(object message)
        {
            _logger.Log(LogType.Log, message);
        }

        public static void Log(object message, Object context)
        {
            _logger.Log(LogType.Log, message, context);
        }

        public static void LogFormat(string format, params object[] args)
        {
            _logger.LogFormat(LogType.Log, format, args);
        }

        public static void LogFormat(Object context, string format, params object[] args)
        {
            _logger.LogFormat(LogType.Log, context, format, args);
        }

        public static void LogWarning(object message)
        {
            _logger.Log(LogType.Warning, message);
        }

        public static void LogWarning(object message, Object context)
        {
            _logger.Log(LogType.Warning, message, context);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            _logger.LogFormat(LogType.Warning, format, args);
        }

        public static void LogWarningFormat(Object context, string format, params object[] args)
        {
            _logger.LogFormat(LogType.Warning, context, format, args);
        }

        public static void LogError(object message)
        {
            _logger.Log(LogType.Error, message);
        }

        public static void LogError(object message, Object context)
        {
            _logger.Log(LogType.Error, message, context);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            _logger.LogFormat(LogType.Error, format, args);
        }

        public static void LogErrorFormat(Object context, string format, params object[] args)
        {
            _logger.LogFormat(LogType.Error, context, format, args);
        }

        public static void LogException(Exception exception)
        {
            _logger.LogException(exception, null);
        }

        public static void LogException(Exception exception, Object context)
        {
            _logger.LogException(exception, context);
        }

        /// <summary>
        /// Unity marks its Debug.Assert overloads [Conditional("UNITY_ASSERTIONS")], so those calls
        /// can be compiled out. These overloads have no such attribute, so they always run and log
        /// at LogType.Assert when the condition is false.
        /// </summary>
        public static void Assert(bool condition)
        {
            if (!condition)
            {
                _logger.Log(LogType.Assert, "Assertion failed");
            }
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                _logger.Log(LogType.Assert, message);
            }
        }

        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                _logger.Log(LogType.Assert, message);
            }
        }
    }
}
