/*
 * Checks that a period whose end is not after its start has no expiry and stays available, while
 * one that ended yesterday is expired.
 */
using System;
using Program.Scripts.Utils;
using Xunit;

namespace Game.Tests.Program
{
    [Collection("engine loop")]
    public class PeriodDateTimeTests
    {
        [Fact]
        public void AnEndNotAfterTheStartMeansTheTalkNeverEnds()
        {
            var unset = new DateTime(1970, 1, 1);
            var open = new PeriodDateTime(unset, unset);
            var ended = new PeriodDateTime(DateTime.Now.AddDays(-2), DateTime.Now.AddDays(-1));

            Assert.False(open.HaveExpiryDate);
            Assert.True(open.IsAvailable);
            Assert.True(ended.IsExpired);
            Assert.False(ended.IsAvailable);
        }
    }
}
