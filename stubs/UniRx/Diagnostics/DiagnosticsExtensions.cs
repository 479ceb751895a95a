// Stand-in for UniRx (UniRx.Diagnostics): LogToUnityDebug, which writes log entries to Debug.
using System;
using UnityEngine;

namespace UniRx.Diagnostics
{
    public static class DiagnosticsExtensions
    {
        public static IDisposable LogToUnityDebug(this IObservable<LogEntry> source)
        {
            return source.Subscribe(entry =>
            {
                switch (entry.LogType)
                {
                    case LogType.Error:
                    case LogType.Assert:
                        Debug.LogError(entry.Message, entry.Context);
                        break;
                    case LogType.Exception:
                        Debug.LogException(entry.Exception ?? new Exception(entry.Message), entry.Context);
                        break;
                    case LogType.Warning:
                        Debug.LogWarning(entry.Message, entry.Context);
                        break;
                    default:
                        Debug.Log(entry.Message, entry.Context);
                        break;
                }
            });
        }
    }
}
