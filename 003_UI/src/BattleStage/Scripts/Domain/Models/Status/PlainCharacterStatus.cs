/*
 * Holds a character's level, maximum HP and combat rates as plain settable properties behind
 * ICharacterStatus, with no modifiers or derived values. Level and HP are integers, and every
 * other stat is a float.
 */
namespace BattleStage.Scripts.Domain.Models.Status
{
    /// <summary>
    /// 特殊Modifier無しのシンプルなステータスパラメーター
    /// </summary>
    public class PlainCharacterStatus : ICharacterStatus
    {
        /// <summary>
        /// Copies each argument into the property of the same name, in declaration order from level
        /// to counterAttackRate.
        /// </summary>
        public PlainCharacterStatus(int level,int hp, float attack, float defence, float agility, float hate, 
            float badStateAffectRate, float badStateResistRate,
            float evadeRate,float blockRate, float criticalAttackRate,float criticalDamageMultipleRate, 
            float additionalAttackRate, float suddenAttackRate, float counterAttackRate)
        {
            Level = level;
            HP = hp;
            Attack = attack;
            Defence = defence;
            Agility = agility;
            Hate = hate;
            BadStateAffectRate = badStateAffectRate;
            BadStateResistRate = badStateResistRate;
            EvadeRate = evadeRate;
            BlockRate = blockRate;
            CriticalAttackRate = criticalAttackRate;
            CriticalDamageMultipleRate = criticalDamageMultipleRate;
            AdditionalAttackRate = additionalAttackRate;
            SuddenAttackRate = suddenAttackRate;
            CounterAttackRate = counterAttackRate;
        }

        /// <summary>
        /// Leaves every property at its type default, which is zero, so callers set the stats
        /// afterwards.
        /// </summary>
        public PlainCharacterStatus()
        {
        }

        //レベル
        public int Level { get; set; }
        //最大 HP 数値
        public int HP { get; set; }
        public float Attack { get; set; }
        public float Defence { get; set; }
        public float Agility { get; set; }
        public float Hate { get; set; }
        public float BadStateAffectRate { get; set; }
        public float BadStateResistRate { get; set; }
        public float EvadeRate { get; set; }
        public float BlockRate { get; set; }
        public float CriticalAttackRate { get; set; }
        public float CriticalDamageMultipleRate { get; set; }
        public float AdditionalAttackRate { get; set; }
        public float SuddenAttackRate { get; set; }
        public float CounterAttackRate { get; set; }
    }
}
