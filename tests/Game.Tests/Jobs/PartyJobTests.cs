/*
 * Edits a party as the formation page does and saves it. Two held units go into the leader slot
 * and the first member slot. The formation is rebuilt from the slots, checked for duplicates and
 * given its power before the save, and the saved party is then found again by ID to confirm both
 * placements.
 */
using System.Linq;
using Program.Scripts.Components.Party;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using UI.Scripts.UIEnum;
using Xunit;
using Equipment = Program.Scripts.Domains.Equipment.Equipment;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// Party formation as PartyCompositionSwapViewModel edits it: a unit into a slot of the
    /// party, the formation rebuilt and saved, then the party list read again.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class PartyJobTests
    {
        [Fact]
        public void AFormationSetIsReadBack()
        {
            ServerSession.Await(HavingData.Instance.RefleshHavingCharacter());
            var units = HavingData.Instance.HavingCharacterList.Value;
            // Index 1 takes the second party in the list and throws if there are fewer than two.
            var party = ServerSession.Await(PartyComponent.Instance.GetList())[1];

            // The first two held units are swapped into place, so the user must hold at least two
            // units.
            party.PartyMap[PartyPosition.Leader] = new Slot(units[1]);
            party.PartyMap[PartyPosition.MainMember1] = new Slot(units[0]);
            party.UpdateFormation();
            Assert.False(party.IsDupulicationMember);
            party.CalculateComprehensivePower(Enumerable.Empty<Equipment>());
            ServerSession.Await(PartyComponent.Instance.Update(party));

            // The party list is read again from the server, and Single matches the saved party by
            // its ID.
            var saved = ServerSession.Await(PartyComponent.Instance.GetList()).Single(p => p.ID.Value == party.ID.Value);
            Assert.Equal(units[1].UniqueID.Value, saved.Formation.Leader.Character.UniqueID.Value);
            Assert.Equal(units[0].UniqueID.Value, saved.Formation.MainMembers.Member1.Character.UniqueID.Value);
        }
    }
}
