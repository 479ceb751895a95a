/*
 * Pairs a CharacterUnit with its resource id, storing the id in the unit's master data so
 * ResourceID reads it back from there.
 */
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.BattleUnit;

namespace BattleStage.Scripts.Domain.BattleUnit
{
    /// <summary>
    /// バトルユニットの初期化データ
    /// </summary>
    public class BattleUnitInitializeData
    {
        public BattleUnitInitializeData(CharacterUnit character, string resourceId)
        {
            CharacterUnit = character;
            // Changes the master data of the unit passed in.
            CharacterUnit.MasterData.SetResourceID(resourceId);
        }

        public ResourceID ResourceID { get { return CharacterUnit.MasterData.ResourceID; } }

        public CharacterUnit CharacterUnit { get; private set; }
    }   
}
