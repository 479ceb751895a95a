/*
 * Converts a party protobuf into the domain Party: its ID, slot number, versus type and a
 * Formation made of a leader, four main members and a sub member. Each position becomes a Slot
 * wrapping CharacterFactory.Make of its unit with that unit's isOwner flag, or stays null when the
 * unit is absent.
 */
using Program.Scripts.Domains.Party;
using Program.Scripts.Infrastructures.Factories.Character;
using UnityEngine;

namespace Program.Scripts.Infrastructures.Factories.Party
{
    public static class PartyFactory
    {
        static string VERSUS_TYPE_PVP_STRING = "PvP";

        public static Domains.Party.Party Make(App.Models.Party party)
        {
            var partyID = new ID(party.id);
            var partySlot = new PartySlot(party.slotNumber);
            // Only an exact, case-sensitive "PvP" selects PVP; any other string, null included,
            // gives PVE.
            var versusType = party.versusType == VERSUS_TYPE_PVP_STRING ? PartyType.PVP : PartyType.PVE;
            Slot readerCharacter = null;

            // Each formation position object must exist; only its inner unit may be null. A
            // missing leader is logged and leaves the leader slot null rather than failing.
            if (party.formation.readerUnit.unit == null)
            {
                Debug.Log("リーダーユニットが設定されていません");
            }
            else
            {
                readerCharacter =
                    new Slot(CharacterFactory.Make(party.formation.readerUnit.unit,
                        party.formation.readerUnit.unit.isOwner));
            }


            Slot firstMemberCharacter = null;
            // Members 1 to 4 and the sub unit follow the same pattern, without logging.
            if (party.formation.mainUnit1.unit != null)
            {
                firstMemberCharacter =
                    new Slot(CharacterFactory.Make(party.formation.mainUnit1.unit,
                        party.formation.mainUnit1.unit.isOwner));
            }


            Slot secondMemberCharacter = null;
            if (party.formation.mainUnit2.unit != null)
            {
                secondMemberCharacter =
                    new Slot(CharacterFactory.Make(party.formation.mainUnit2.unit,
                        party.formation.mainUnit2.unit.isOwner));
            }

            Slot thirdMemberCharacter = null;
            if (party.formation.mainUnit3.unit != null)
            {
                thirdMemberCharacter =
                    new Slot(CharacterFactory.Make(party.formation.mainUnit3.unit,
                        party.formation.mainUnit3.unit.isOwner));
            }

            Slot forthMemberCharacter = null;
            if (party.formation.mainUnit4.unit != null)
            {
                forthMemberCharacter =
                    new Slot(CharacterFactory.Make(party.formation.mainUnit4.unit,
                        party.formation.mainUnit4.unit.isOwner));
            }

            Slot subCharacter = null;
            if (party.formation.subUnit.unit != null)
            {
                subCharacter =
                    new Slot(CharacterFactory.Make(party.formation.subUnit.unit, party.formation.subUnit.unit.isOwner));
            }

            
            // NormalSlots takes the four main members in order, passing any null slots through as
            // they are.
            var normalSlots = new NormalSlots(firstMemberCharacter, secondMemberCharacter, thirdMemberCharacter,
                forthMemberCharacter);
            // partyID is passed both to the Party and to its Formation.
            var partyDetail = new Domains.Party.Party(
                partyID,
                partySlot,
                versusType,
                new Formation(partyID, readerCharacter, normalSlots, subCharacter)
            );

            return partyDetail;
        }
    }
}
