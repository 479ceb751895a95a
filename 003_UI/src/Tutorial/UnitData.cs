/*
 * A serializable record of one tutorial battle unit's appearance, classification and combat stats,
 * held as plain fields with no behaviour.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using UnityEngine;

namespace Tutorial
{
    [System.Serializable]
    public class UnitData
    {
        public string ResourceId;
        public string Name;
        public Element Element;
        public CharacterType CharacterType;
        public string Eponym;

        public int Level;
        public int Hp;
        public float Attack;
        public float Defence;
        public int Hate;
        public float BlockRate;
        public float CriticalAttackRate;
        public float CriticalDamageMultipleRate;
        public float AdditionalAttackRate;
        public float SuddenAttackRate;
        public float CounterAttackRate;
        public float Agility;
        public float BadStateAffectRate;
        public float BadStateResistRate;
        public float EvadeRate;
        public bool IsBoss;

        /// <summary>
        /// Each entry holds one skill's JSON text pasted in as is, as the inspector header asks.
        /// </summary>
        [Header("スキルのJSONをそのまま貼り付けてして下さい")]
        public List<string> Skills;
    }
}
