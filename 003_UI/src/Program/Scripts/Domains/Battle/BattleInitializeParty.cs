/*
 * Pairs an OracleAssist with the initialization data of the party members, storing the given list
 * reference directly.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;

namespace Program.Scripts.Domains.Battle
{
    public class BattleInitializeParty
    {
        public BattleInitializeParty(OracleAssist oracleAssist, List<BattleUnitInitializeData> partyMembers)
        {
            OracleAssist = oracleAssist;
            PartyMembers = partyMembers;
        }
        public OracleAssist OracleAssist { get; }
        public List<BattleUnitInitializeData> PartyMembers { get; }
    }
}
