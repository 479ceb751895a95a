/*
 * Holds one SupportUsage.Result together with the local time it was stored. IsActive uses that
 * time to decide whether the result still belongs to the current day's window.
 */
using System;
using SupportUsage = Program.Scripts.Domains.SupportUser.SupportUsage;
using UniRx;

namespace Program.Scripts.Infrastructures.Caches.SupporterUser
{
    public class SupportUsageResultCache
    {
        public SupportUsage.Result Result;
        private DateTime _cachedDatetime;

        public SupportUsageResultCache(SupportUsage.Result result)
        {
            Result = result;

            // With a null result the timestamp stays DateTime.MinValue until Add stores a result.
            if (result != null)
            {
                _cachedDatetime = DateTime.Now;
            }
        }

        public bool IsActive()
        {
            if (Result == null) return false;

            var currentTime = DateTime.Now;
            var dailyMaintenanceDate = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 0, 0, 0);

            // Shifting the stored time back five hours and comparing it with today's midnight
            // means only results stored after 05:00 today count. Stored at 06:00 gives 01:00 >
            // 00:00, so true; stored at 04:30 gives 23:30 yesterday, so false.
            return _cachedDatetime.Subtract(TimeSpan.FromHours(5)) > dailyMaintenanceDate;
        }

        public bool HasCache()
        {
            return Result != null;
        }

        public void Add(SupportUsage.Result result)
        {
            // Clear only nulls Result; the timestamp stays, and Add refreshes it only when the new
            // result is non-null.
            Clear();
            Result = result;
            if (result != null)
            {
                _cachedDatetime = DateTime.Now;
            }
        }

        public IObservable<SupportUsage.Result> Get()
        {
            return Observable.Return(Result);
        }

        public void Clear()
        {
            Result = null;
        }
    }
}
