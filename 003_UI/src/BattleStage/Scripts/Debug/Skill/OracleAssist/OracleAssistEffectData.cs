/*
 * Asset wrapper holding a single BattleViewAttackEffect, editable in the inspector.
 */
using BattleStage.Scripts.Effect;
using UnityEngine;

namespace BattleStage.Scripts.Debug.Skill.OracleAssist
{
    public class OracleAssistEffectData : ScriptableObject
    {
        [SerializeField]
        public BattleViewAttackEffect _attackEffect;
    }
}
