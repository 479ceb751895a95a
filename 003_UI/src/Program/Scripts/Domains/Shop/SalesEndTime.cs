/*
 * Holds the end time of a sale as a value fixed at construction.
 */
using System;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Shop
{
    public class SalesEndTime
    {
        public SalesEndTime(DateTime endTime)
        {
            EndTime = endTime;
        }
        public DateTime EndTime { get; }
    }
}
