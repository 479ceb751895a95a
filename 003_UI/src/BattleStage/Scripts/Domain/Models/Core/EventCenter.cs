/*
 * Routes domain events through a process-wide dictionary of Subjects keyed by the generic type
 * argument. Fire and Observable both create the subject on first use, so code can subscribe before
 * any event is fired. ResetAllObservers disposes all subjects and empties the map, and later calls
 * create fresh ones.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Core
{
    /// <summary>
    /// ドメインイベントの受発信用クラス。
    /// </summary>
    public static class EventCenter
    {
        static readonly Dictionary<Type, Subject<IDomainEvent>> _subjects
            = new Dictionary<Type, Subject<IDomainEvent>>();

        public static void ResetAllObservers()
        {
            UnityEngine.Debug.Log($"EventCenter reseted.");
            _subjects.Foreach(x => x.Value.Dispose());
            _subjects.Clear();
        }

        static Subject<IDomainEvent> GetSubject<T>()
        {
            // Keyed by the compile-time T, not the runtime type, so an event fired as a base
            // interface type reaches only subscribers of that interface type.
            var key = typeof(T);
            Subject<IDomainEvent> subject;
            if (!_subjects.TryGetValue(key, out subject))
            {
                subject = new Subject<IDomainEvent>();
                _subjects[key] = subject;
            }
            return subject;
        }

        public static void Fire<T>(T domainEvent) where T : IDomainEvent
        {
            var subject = GetSubject<T>();
            subject.OnNext(domainEvent);
        }

        public static UniRx.IObservable<T> Observable<T>() where T : IDomainEvent
        {
            var subject = GetSubject<T>();
            // Casts each event back to T; only events fired under the same T arrive here.
            return subject.Select(x => (T)x);
        }
    }
}
