/*
 * Builds BattleUnitInitializeData from a BattleCharacter protobuf message. CharacterUnitFactory
 * creates the unit, then the message's resourceID goes to the constructor, which writes it into
 * that unit's master data.
 */
using App.Models;
using Program.Scripts.Domains.Battle;

namespace BattleStage.Scripts.Domain.BattleUnit
{
    public static class BattleUnitInitializeDataFactory
    {
        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="protobuf">Protocol Buffer</param>
        public static BattleUnitInitializeData Make(BattleCharacter protobuf)
        {
            var characterUnit = CharacterUnitFactory.Make(protobuf);
            var resourceId = protobuf.resourceID;

            return new BattleUnitInitializeData(characterUnit, resourceId);
        }
    }
}
