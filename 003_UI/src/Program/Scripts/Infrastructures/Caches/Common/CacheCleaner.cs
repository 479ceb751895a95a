/*
 * Static hub that routes cache-clearing events by their generic type. Clean<T> pushes an event
 * into a Subject kept for that type, and Observable<T> gives caches a typed stream of the same
 * Subject.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Caches.Common
{
    public static class CacheCleaner
    {
        private static readonly Dictionary<Type, Subject<ICacheCleanerEvent>> _cleaners = new Dictionary<Type, Subject<ICacheCleanerEvent>>();

        /// <summary>
        /// Creates one Subject per type on first use and shares it between publishers and
        /// subscribers, so a subscription made before any Clean call still receives later events.
        /// </summary>
        private static Subject<ICacheCleanerEvent> GetCleaner<T>()
        {
            // The key is the generic argument rather than the event's runtime type, so
            // Clean<ICacheCleanerEvent>(x) does not reach subscribers of
            // Observable<ArenaStatusCacheCleaner>.
            var type = typeof(T);
            if (_cleaners.TryGetValue(type, out var cleaner)) return cleaner;
            cleaner = new Subject<ICacheCleanerEvent>();
            _cleaners[type] = cleaner;
            return cleaner;
        }

        public static void Clean<T>(T cleanerEvent) where T : ICacheCleanerEvent
        {
            GetCleaner<T>().OnNext(cleanerEvent);
        }

        public static IObservable<T> Observable<T>() where T : ICacheCleanerEvent
        {
            // Each subscription builds its own Select/Do chain, so OnClean runs once per
            // subscriber for every published event.
            return GetCleaner<T>().Select(x => (T)x).Do(y => y.OnClean());
        }
    }
}
