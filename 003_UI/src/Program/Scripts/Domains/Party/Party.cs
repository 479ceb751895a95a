/*
 * Holds one party: its identity, slot and type, a committed Formation, and PartyMap, an editable
 * dictionary from position to slot that starts as a copy of that Formation. Edits go into
 * PartyMap. UpdateFormation commits those edits into a new Formation, and ResetFormation discards
 * them by copying the Formation back. ComprehensivePower is a cached sum that keeps its last value
 * until CalculateComprehensivePower runs again. The two duplication checks compare characters by
 * their person-group ID.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Party
{
    public class Party
    {
        /// <summary>
        /// Starts at 0 and is written only by CalculateComprehensivePower and Copy, so it can lag
        /// behind edits to PartyMap.
        /// </summary>
        private float _comprehensivePower;

        public Party(
            ID id,
            PartySlot partySlot,
            PartyType partyType,
            Formation formation

        )
        {
            ID = id;
            PartySlot = partySlot;
            PartyType = partyType;
            Formation = formation;
            // The rest of the class reads only these six keys. A Slot value may be null, and every
            // reader treats a null value as an empty position.
            PartyMap = new Dictionary<PartyPosition, Slot>()
            {
                { PartyPosition.Leader, Formation.Leader },
                { PartyPosition.MainMember1, Formation.MainMembers.Member1 },
                { PartyPosition.MainMember2, Formation.MainMembers.Member2 },
                { PartyPosition.MainMember3, Formation.MainMembers.Member3 },
                { PartyPosition.MainMember4, Formation.MainMembers.Member4 },
                { PartyPosition.SubMember, Formation.SubMember },
            };
        }

        public ID ID { get; private set; }
        public PartySlot PartySlot { get; private set; }
        public PartyType PartyType { get; private set; }
        public Formation Formation { get; private set; }
        public float ComprehensivePower => _comprehensivePower;

        public Dictionary<PartyPosition, Slot> PartyMap { get; }

        /// <summary>
        /// Sums the CharacterCalculatePower result for each occupied slot, reading PartyMap rather
        /// than Formation, so uncommitted edits count. For example, occupied slots worth 120, 80
        /// and 50 give 250, and a party with no characters gives 0.
        /// </summary>
        public void CalculateComprehensivePower(IEnumerable<Equipment.Equipment> equipments)
        {
            _comprehensivePower = PartyMap.Where(map => map.Value != null && map.Value.Character != null)
                .Sum(slot =>
                {
                    return CharacterCalculatePower.CalculatePower(slot.Value.Character, equipments);
                });
        }

        public void ResetFormation()
        {
            PartyMap[PartyPosition.Leader] = Formation.Leader;
            PartyMap[PartyPosition.MainMember1] = Formation.MainMembers.Member1;
            PartyMap[PartyPosition.MainMember2] = Formation.MainMembers.Member2;
            PartyMap[PartyPosition.MainMember3] = Formation.MainMembers.Member3;
            PartyMap[PartyPosition.MainMember4] = Formation.MainMembers.Member4;
            PartyMap[PartyPosition.SubMember] = Formation.SubMember;
        }

        public void UpdateFormation()
        {
            // Keeps the old PartyID and builds a fresh Formation from the current map, so a later
            // ResetFormation restores these committed values.
            Formation = new Formation(Formation.PartyID,
                PartyMap[PartyPosition.Leader],
                new NormalSlots(PartyMap[PartyPosition.MainMember1], PartyMap[PartyPosition.MainMember2],
                    PartyMap[PartyPosition.MainMember3], PartyMap[PartyPosition.MainMember4]),
                PartyMap[PartyPosition.SubMember]);
        }

        /// <summary>
        /// Takes the other party's fields and Formation and rebuilds this map from them, which
        /// discards any local edits; the power is copied, not recomputed.
        /// </summary>
        public void Copy(Party party)
        {
            ID = party.ID;
            PartySlot = party.PartySlot;
            PartyType = party.PartyType;
            Formation = party.Formation;
            PartyMap[PartyPosition.Leader] = Formation.Leader;
            PartyMap[PartyPosition.MainMember1] = Formation.MainMembers.Member1;
            PartyMap[PartyPosition.MainMember2] = Formation.MainMembers.Member2;
            PartyMap[PartyPosition.MainMember3] = Formation.MainMembers.Member3;
            PartyMap[PartyPosition.MainMember4] = Formation.MainMembers.Member4;
            PartyMap[PartyPosition.SubMember] = Formation.SubMember;
            _comprehensivePower = party.ComprehensivePower;
        }

        /// <summary>
        /// Returns true when any filled position other than SubMember holds a character in the same
        /// person group as otherCharacter, so the sub member never causes a match.
        /// </summary>
        public bool IsDupulication(Character.Character otherCharacter)
        {
            // A slot that is non-null but has a null Character is skipped here, as in
            // CalculateComprehensivePower.
            return PartyMap.Any(x =>
                x.Value != null && x.Value.Character != null &&
                x.Key != PartyPosition.SubMember &&
                x.Value.Character.Group.PersonGroup.ID ==
                otherCharacter.Group.PersonGroup.ID);
        }

        public bool IsDupulicationMember
        {
            get
            {
                // Each filled slot is counted against all slots, including itself and the sub
                // member, so a count above 1 means a second slot shares its person group. For
                // example, a leader and a SubMember both in group 5 give a count of 2 and return
                // true.
                foreach (var member in PartyMap)
                {
                    if (member.Value == null || member.Value.Character == null)
                        continue;
                    var duplicationCharacter = PartyMap.Where(x =>
                        x.Value != null && x.Value.Character != null &&
                        x.Value.Character.Group.PersonGroup.ID ==
                        member.Value.Character.Group.PersonGroup.ID);

                    if (duplicationCharacter.Count() > 1)
                        return true;
                }

                return false;
            }
        }
    }

}
