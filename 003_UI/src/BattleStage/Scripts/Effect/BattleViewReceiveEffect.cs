/*
 * Serializable record of where a target shows the effects it receives from a skill:
 * position-controller slots for the normal, block and shock effects, plus an effect scale. The
 * constructor copies all four from the operating avatar's BattleUnitAttackEffect for one skill
 * slot, and the properties expose them read-only.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using UnityEngine;

namespace BattleStage.Scripts.Effect {
    [System.Serializable]
    public class BattleViewReceiveEffect {
        
        [SerializeField]
        [Header("エフェクトを表示するポジションコントローラの位置")]
        private PositionType _positionType;
        
        [SerializeField]
        [Header("ブロックエフェクトを表示するポジションコントローラの位置")]
        private PositionType _blockPositionType;
        
        [SerializeField]
        [Header("shockエフェクトを表示するポジションコントローラの位置")]
        private PositionType _shockPositionType;
        
        /// <summary>
        /// The 0 to 10 range limits Inspector edits only; the constructor takes GetEffectScale's
        /// result without clamping.
        /// </summary>
        [SerializeField]
        [Range(0.0f, 10.0f)]
        [Header("エフェクトのスケール値")]
        private float _effectScale;

        public BattleViewReceiveEffect(Avatar.Avatar operationAvatar, SkillSlotIndex slotIndex) {
            _positionType = operationAvatar.BattleUnitAttackEffect.GetPositionType(slotIndex);
            _shockPositionType = operationAvatar.BattleUnitAttackEffect.GetShockPositionType(slotIndex);
            _blockPositionType = operationAvatar.BattleUnitAttackEffect.GetBlockPositionType(slotIndex);
            _effectScale = operationAvatar.BattleUnitAttackEffect.GetEffectScale(slotIndex);
        }

        public PositionType PositionType => _positionType;
        
        public PositionType BlockPositionType => _blockPositionType;
    
        public PositionType ShockPositionType => _shockPositionType;

        public float EffectScale => _effectScale;
    }
}
