/*
 * Turns a sales limit's reset period and counts into the values a limited-sale label needs. It
 * produces a text format type plus either a per-period limit with the current purchase count, or,
 * for sales that never reset, an account-wide limit.
 */
using System;
using App.Models;
using UI.Scripts.UIEnum;
using UnityEngine;

namespace Program.Scripts.Domains.Shop
{
    public class LimitedSale
    {
        public LimitedSale(SalesLimit.ResetType type, int buyCount, int limit)
        {
            // SetLimitType runs first so the NEVER case can return early. In that case
            // LimitedCount is 0, CurrentCount stays 0 and the limit moves to AccountLimitedCount;
            // for example, NEVER with limit 3 gives AccountLimitedCount 3.
            SetLimitType(type, limit);

            if (type == SalesLimit.ResetType.NEVER)
            {
                return;
            }
            
            LimitedCount = limit;
            CurrentCount = buyCount;
        }

        public TimeLimitTextFormatType Type { get; private set; }
        public int LimitedCount { get; private set; }
        public int CurrentCount { get; }
        public int AccountLimitedCount { get; private set; }

        void SetLimitType(SalesLimit.ResetType type, int limit)
        {
            // Reset here so that periodic types report an account limit of 0. A reset type outside
            // the four cases leaves Type at its default.
            AccountLimitedCount = 0;

            switch (type)
            {
                case SalesLimit.ResetType.DAILY:
                    Type = TimeLimitTextFormatType.Day;
                    break;
                case SalesLimit.ResetType.WEEKLY:
                    Type = TimeLimitTextFormatType.Week;
                    break;
                case SalesLimit.ResetType.MONTHLY:
                    Type = TimeLimitTextFormatType.Month;
                    break;
                case SalesLimit.ResetType.NEVER:
                    Type = TimeLimitTextFormatType.Never;
                    LimitedCount = 0;
                    AccountLimitedCount = limit;
                    break;
            }
        }
    }
}
