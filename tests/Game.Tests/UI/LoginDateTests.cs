/*
 * Checks LoginDate.GetLastLoginText at one time span per unit: 30 seconds, 5 minutes, 3.5 hours
 * (worded as 3), 2 days, and 45 days, which gets the 30-days-or-more text.
 */
using System;
using UI.Scripts.Common;
using Xunit;

namespace Game.Tests.UI
{
    [Collection("engine loop")]
    public class LoginDateTests
    {
        [Fact]
        public void LastLoginIsWordedByItsLargestUnit()
        {
            Assert.Equal("ログイン中", LoginDate.GetLastLoginText(TimeSpan.FromSeconds(30)));
            Assert.Equal("5分前", LoginDate.GetLastLoginText(TimeSpan.FromMinutes(5)));
            Assert.Equal("3時間前", LoginDate.GetLastLoginText(TimeSpan.FromHours(3.5)));
            Assert.Equal("2日前", LoginDate.GetLastLoginText(TimeSpan.FromDays(2)));
            Assert.Equal("30日以上", LoginDate.GetLastLoginText(TimeSpan.FromDays(45)));
        }
    }
}
