/*
 * Two present box tests run against the shared server session. The first takes the first item
 * present from a fresh list, notes how many of that item the user holds, receives it, then checks
 * the result, that the present is gone from a new list, and that the held count grew by the
 * present's amount. The second loads the received history, adds a present to the loader's cache,
 * loads again and checks the added entry is dated now. HeldCount reads the held items and sums the
 * counts of one item id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Components.Item;
using Program.Scripts.Components.Present;
using Program.Scripts.Domains.MyData.Present;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.ReceivedHistory;
using Program.Scripts.Domains.Present.PresentContent;
using UniRx;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The present box as PresentMainViewModel uses it: the list, receiving, the list again.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class PresentJobTests
    {
        [Fact]
        public void AReceivedPresentLeavesTheBoxAndItsItemsAreHeld()
        {
            var presents = ServerSession.Await(PresentComponent.Instance.GetPresentListNoCache());
            // First throws if the box holds no item present, which fails the test.
            var present = presents.First(p => p.PresentContent.Type == PresentType.Item);
            var itemId = present.PresentContent.ID;
            // Read before receiving. Worked case: held 5 and an amount of 3 must give 8
            // afterwards.
            var held = HeldCount(itemId);

            var result = ServerSession.Await(PresentComponent.Instance.Receive(new IPresent[] { present }));

            Assert.Equal(ReceivePresentResultType.Success, result.Type);
            Assert.Empty(result.Errors);
            Assert.Contains(present.ID.Value, result.ReceivedPresentIDs);
            // Fetched again after receiving, so the check runs on a new list rather than the one
            // read before.
            var left = ServerSession.Await(PresentComponent.Instance.GetPresentListNoCache());
            Assert.DoesNotContain(left, p => p.ID.Value == present.ID.Value);
            Assert.Equal(held + present.PresentContent.Amount, HeldCount(itemId));
        }

        [Fact]
        public void AClaimAddedToTheHistoryCacheIsDatedNowNotByItsDeadline()
        {
            var loader = new ReceivedHistoryLoader(new ReceivedHistoryRepository(ApiClient.GetInstance()));
            // The first load runs before the cache update, so the update has a loaded list to
            // extend.
            ServerSession.Await(loader.LoadReceivedHistoryList());
            var present = ServerSession.Await(PresentComponent.Instance.GetPresentListNoCache()).First();

            loader.UpdateReceivedHistoryCache(new IPresent[] { present }, new List<int> { present.ID.Value });

            // The entry added by the update is expected to be the last of the list this second
            // load gives.
            var claimed = ServerSession.Await(loader.LoadReceivedHistoryList()).Last().ReceivedDateTime;
            // Within one minute either side of now; the failure message shows the date found.
            Assert.True(Math.Abs((claimed - DateTime.Now).TotalMinutes) < 1, claimed.ToString());
        }

        private static long HeldCount(int itemId)
        {
            // UniRx First ends the item stream after its first value, so Await returns once one
            // list has arrived.
            var items = ServerSession.Await(HavingItemComponent.Instance.GetItemList().First());
            // Stacks sharing the id are summed as long; an item not held gives 0.
            return items.Where(i => i.ID == itemId).Sum(i => (long) i.Count);
        }
    }
}
