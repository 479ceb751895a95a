/*
 * The player side of a battle; it hands its members and oracle assist straight to Party and marks
 * every member as not an enemy.
 */
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.Models
{

    public class PlayerParty : Party
    {
        #region コンストラクタ

        public PlayerParty(IEnumerable<CharacterUnit> membersInOrder, OracleAssist oracleAssist) : base(membersInOrder, oracleAssist) { }

        protected override bool IsEnemy => false;

        #endregion
    }
}
