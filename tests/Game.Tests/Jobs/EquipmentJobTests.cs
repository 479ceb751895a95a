/*
 * Grants equipment to the shared session user straight through the server store, then drives the
 * client's equipment components against it and rereads the held list from the server to check each
 * result. Acquire turns a store-added piece into the client's view of it, Held rereads that piece
 * by its user equip ID, and GoldHeld refreshes gold before reading it, so each check reflects the
 * server after the call.
 */
using System.Linq;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Domains.Equipment.Sale;
using Program.Scripts.Domains.MyData;
using Xunit;
using CharacterID = Program.Scripts.Domains.Character.ID;
using Equipment = Program.Scripts.Domains.Equipment.Equipment;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// Equipment as its pages use it: put on a unit (EquipmentChangeView), locked and unlocked
    /// (EquipDetailAViewModel), sold (EquipmentSaleStateStore).
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class EquipmentJobTests
    {
        /// <summary>
        /// xunit supplies this fixture of the server collection, so every test here shares one
        /// store and one signed-in user.
        /// </summary>
        private readonly ServerSession _session;

        public EquipmentJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void EquipmentPutOnAUnitIsWornByIt()
        {
            var unitId = _session.Store.AddUnit(_session.User, 101).Id;
            var equipment = Acquire(202);

            // The returned unit and the reread piece must both point at the same unit for the
            // attach to count.
            var unit = ServerSession.Await(ChangeEquipmentComponent.Instance.AttachEquipment(new CharacterID(unitId), equipment.UserEquipID));

            Assert.Equal(unitId, unit.UniqueID.Value);
            Assert.Equal(unitId, Held(equipment).EquippedCharacterID.Value);
        }

        [Fact]
        public void LockedEquipmentIsNotSoldAndUnlockedIsSoldForItsGold()
        {
            var equipment = Acquire(201);
            Assert.True(ServerSession.Await(HavingEquipmentComponent.Instance.UpdateLockStatement(equipment.UserEquipID, true)).IsLock);
            // Gold is read after locking but before the refused sale, so an unchanged amount shows
            // the refusal paid nothing.
            var gold = GoldHeld();

            // Selling a locked piece is expected to fail; the piece must still be held and locked
            // afterwards.
            ServerSession.AwaitError(EquipmentSaleComponent.GetInstance().Sale(new[] { equipment.ID }));
            Assert.True(Held(equipment).IsLock);
            Assert.Equal(gold, GoldHeld());

            Assert.False(ServerSession.Await(HavingEquipmentComponent.Instance.UpdateLockStatement(equipment.UserEquipID, false)).IsLock);
            // With, say, a SellGold of 50 and 1000 gold held, the sale reports 50 and leaves 1050
            // with the piece gone.
            var profits = ServerSession.Await(EquipmentSaleComponent.GetInstance().Sale(new[] { equipment.ID }));

            Assert.Equal(equipment.SellGold, profits.SalesGold);
            Assert.Null(Held(equipment));
            Assert.Equal(gold + equipment.SellGold, GoldHeld());
        }

        /// <summary>
        /// A piece given to the user as a gacha or a present would, seen by the client.
        /// </summary>
        private Equipment Acquire(int masterId)
        {
            var id = _session.Store.AddEquipment(_session.User, masterId).Id;
            // Single throws unless the newly added ID appears exactly once in the client's list.
            return ServerSession.Await(HavingEquipmentComponent.Instance.GetEquipmentList()).HavingEquipments.Single(e => e.UserEquipID == id);
        }

        private static Equipment Held(Equipment equipment)
        {
            // SingleOrDefault yields null once the piece is sold, which the sale test relies on.
            return ServerSession.Await(HavingEquipmentComponent.Instance.GetEquipmentList()).HavingEquipments.SingleOrDefault(e => e.UserEquipID == equipment.UserEquipID);
        }

        private static int GoldHeld()
        {
            // Refreshing first keeps the value from being an earlier cached read.
            ServerSession.Await(ConsumableCurrencyData.Instance.RefleshGold());
            return ConsumableCurrencyData.Instance.Gold.Value.Value;
        }
    }
}
