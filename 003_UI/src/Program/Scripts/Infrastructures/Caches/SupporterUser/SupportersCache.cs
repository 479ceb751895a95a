/*
 * Holds a list of Supporter objects and treats it as fresh for one hour from the moment the
 * constructor stored a non-empty list.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.SupportUser;
using UniRx;

namespace Program.Scripts.Infrastructures.Caches.SupporterUser
{
    public class SupportersCache
    {
        private const double SupportersCacheActiveHours = 1;
        private DateTime _cachedDatetime;
        public List<Supporter> Supporters { get; private set; }

        public SupportersCache(List<Supporter> supporters)
        {
            Supporters = supporters;

            // An empty list leaves _cachedDatetime at DateTime.MinValue, so IsActive returns
            // false; a null list throws NullReferenceException here.
            if (supporters.Count > 0) {
                _cachedDatetime = DateTime.Now;
            }
        }

        public bool IsActive()
        {
            // Cached at 10:00, the check at 10:59 compares against 09:59 and returns true, while
            // at 11:01 it compares against 10:01 and returns false.
            return _cachedDatetime > DateTime.Now.Subtract(TimeSpan.FromHours(SupportersCacheActiveHours));
        }

        public bool HasCache()
        {
            return Supporters != null;
        }

        public void Add(List<Supporter> supporters)
        {
            Clear();
            // Add does not touch _cachedDatetime, so IsActive keeps measuring from the
            // construction time.
            Supporters = supporters;
        }

        public IObservable<List<Supporter>> Get()
        {
            return Observable.Return(Supporters);
        }

        public void Clear()
        {
            Supporters = null;
        }
    }
}
