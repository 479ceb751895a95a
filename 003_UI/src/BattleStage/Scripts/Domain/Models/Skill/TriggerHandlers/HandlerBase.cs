/*
 * Routes domain events from EventCenter to per-handler proxy subjects kept in a static registry
 * keyed by event type. The first Observe call for a type creates a HandlerList and one dispatcher
 * subscription; later handlers only add their subject under their effect set's TriggerPriority. A
 * subclass constructor calls an Observe method, which registers the subject and subscribes OnEvent
 * with an optional filter and Take(1). OnEvent checks IsActive before Processor.TestAndProcess
 * runs. Dispose takes the subject out of the list, and ClearHandlers resets the whole registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using UniRx;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers
{
    class HandlerList : PrioritizedList<Subject<IDomainEvent>, IComparable>
    {
    }

    public class HandlerBase : IDisposable
    {
        public readonly SkillBehaviourProcessor Processor;

        protected readonly CompositeDisposable _disposable;

        // 登録していたハンドラリストから自分のHandlerを消去するため
        private Type _observingEventType;
        private Subject<IDomainEvent> _subject;

        protected HandlerBase(SkillBehaviourProcessor processor)
        {
            Processor = processor;
            // Needs Processor already assigned, since the hookable reads Processor.EffectSet.
            CreateIsActiveHookable();

            _disposable = new CompositeDisposable();
        }

        /// <summary>
        /// Static and keyed by event type, so it is shared by every handler; ClearHandlers empties
        /// it and unsubscribes the dispatchers.
        /// </summary>
        static readonly Dictionary<Type, HandlerList> _handlerStore = new Dictionary<Type, HandlerList>();

        static readonly CompositeDisposable _dispatchers = new CompositeDisposable();

        public static void ClearHandlers()
        {
            // CompositeDisposable.Clear disposes the dispatcher subscriptions but leaves the
            // composite usable, so the next GetSortedHandlerList call subscribes afresh.
            _dispatchers.Clear();
            _handlerStore.Clear();
        }

        static HandlerList GetSortedHandlerList<T>() where T : IDomainEvent
        {
            HandlerList handlerList;
            if (!_handlerStore.TryGetValue(typeof(T), out handlerList))
            {
                handlerList = new HandlerList();
                _handlerStore.Add(typeof(T), handlerList);

                // Create a handler dispatcher
                _dispatchers.Add(EventCenter.Observable<T>().Subscribe(InvokeHandlers));
            }

            return handlerList;
        }

        static void InvokeHandlers<T>(T @event) where T : IDomainEvent
        {
            HandlerList handlerList = GetSortedHandlerList<T>();

            // Subjects whose subscription has ended, such as a Take(1) that has already fired,
            // have no observers and are skipped.
            handlerList.Where(h => h.HasObservers).Foreach(h => h.OnNext(@event));
        }

        public Hookable.Hookable<bool> IsActive { get; private set; }
        private void CreateIsActiveHookable()
        {
            // Without persistent state, or without SyncToOwnerExistence, the handler is always
            // active. Otherwise each call checks that the state's origin unit is still present and
            // Exists.
            if (Processor.EffectSet.PersistentState == null)
            {
                IsActive = new Hookable.Hookable<bool>(() => true);
            }
            else if (!Processor.EffectSet.PersistentState.SyncToOwnerExistence)
            {
                IsActive = new Hookable.Hookable<bool>(() => true);
            }
            else
            {
                var originUnit = Processor.State.OriginUnit;
                IsActive = new Hookable.Hookable<bool>(() => Processor.State != null && Processor.State.OriginUnit != null && Processor.State.OriginUnit.Exists);
            }
        }

        Subject<IDomainEvent> CreateProxySubject<T>() where T : IDomainEvent
        {
            _observingEventType = typeof(T);

            _subject = new Subject<IDomainEvent>();

            HandlerList handlerList = GetSortedHandlerList<T>();
            // Each Observe call places one subject in the list at this priority; the subject also
            // goes into _disposable so Dispose ends it.
            IComparable priority = Processor.EffectSet.TriggerPriority;

            handlerList.Add(priority, _subject);
            _disposable.Add(_subject);
            return _subject;
        }

        protected void ObserveEvent<T>() where T : IDomainEvent
        {
            var subject = CreateProxySubject<T>();
            subject.Subscribe(x => OnEvent((T)x));
        }

        protected void ObserveFirstEvent<T>() where T : IDomainEvent
        {
            var subject = CreateProxySubject<T>();
            subject.Take(1).Subscribe(x => OnEvent((T)x));
        }

        protected void ObserveEvent<T>(Func<T, bool> filter) where T : IDomainEvent
        {
            var subject = CreateProxySubject<T>();

            subject.Where(x => filter((T)x)).Subscribe(x => OnEvent((T)x));
        }

        protected void ObserveFirstEvent<T>(Func<T, bool> filter) where T : IDomainEvent
        {
            var subject = CreateProxySubject<T>();

            // The filter runs before Take(1), so only the first matching event is taken. The
            // IsActive check comes later, in OnEvent, so an inactive match still uses up that one
            // event.
            subject.Where(x => filter((T)x)).Take(1).Subscribe(x => OnEvent((T)x));
        }

        protected virtual void OnEvent<T>(T domainEvent) where T : IDomainEvent
        {
            if (!IsActive.Invoke()) return;

            TestAndProcess(domainEvent);
        }

        protected bool TestAndProcess<T>(T domainEvent) where T : IDomainEvent
        {
            return Processor.TestAndProcess(domainEvent, null);
        }

        public bool IsDisposed
        {
            get { return _disposable.IsDisposed; }
        }

        public void Dispose()
        {
            if (IsDisposed) { return; }

            // If no event was observed or the store was cleared first, there is no list to remove from.
            HandlerList list;
            if (_observingEventType != null && _handlerStore.TryGetValue(_observingEventType, out list))
            {
                list.Remove(_subject);
            }
            // Disposing the composite also disposes the proxy subject, and IsDisposed then makes
            // any later Dispose call return early.
            _disposable.Dispose();
        }
    }
}
