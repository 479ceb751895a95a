/*
 * Serializable bundle that holds an attack-side BattleViewAttackEffect and a receive-side
 * BattleViewReceiveEffect for each of three skill slots: Basic, Skill1 and Skill2. Each getter
 * switches on SkillSlotIndex and forwards to the matching object. None and unmatched values return
 * fixed defaults, and these defaults differ from getter to getter. The attack side supplies effect
 * keys, prefabs, hit effects, field positions, the all-target flag and shock scale. The receive
 * side supplies the anchor position types and effect scale. The two-argument constructor fills
 * only the Basic and Skill1 attack-side fields.
 */
using System;
using System.Collections.Generic;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using UnityEngine;

namespace BattleStage.Scripts.Effect
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    /// <summary>
    /// Serializable so Unity can edit and save the six effect objects in the Inspector of whatever
    /// component holds this.
    /// </summary>
    [Serializable]
    public class BattleUnitAttackEffect
    {
        /// <summary>
        /// S02:通常攻撃-攻撃側
        /// </summary>
        [Header("■■0.ノーマルエフェクト")]
        [SerializeField]
        BattleViewAttackEffect _battleViewAttackEffect;

        /// <summary>
        /// 特技1
        /// </summary>
        [Header("■■1.スキル1エフェクト")]
        [SerializeField]
        BattleViewAttackEffect _battleViewAttackSkillEffect;

        /// <summary>
        /// 特技2
        /// </summary>
        [Header("■■2.スキル2エフェクト")]
        [SerializeField]
        BattleViewAttackEffect _battleViewAttackSpecialSkillEffect;

        /// <summary>
        /// Receive-side settings for the normal attack, read by GetPositionType,
        /// GetBlockPositionType, GetShockPositionType and GetEffectScale.
        /// </summary>
        [Header("●●0.ノーマルエフェクトの表示位置")]
        [SerializeField]
        BattleViewReceiveEffect _battleViewReceiveEffect;

        /// <summary>
        /// 特技1用
        /// </summary>
        [Header("●●1.スキル1エフェクトの表示位置")]
        [SerializeField]
        BattleViewReceiveEffect _battleViewReceiveSkillEffect;

        /// <summary>
        /// 特技2用
        /// </summary>
        [Header("●●2.スキル2エフェクトの表示位置")]
        [SerializeField]
        BattleViewReceiveEffect _battleViewReceiveSpecialSkillEffect;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="effect"></param>
        /// <param name="skillEffect"></param>
        /// <param name="specialSkillEffect"></param>
        /// <param name="effectReceive"></param>
        /// <param name="skillEffectReceive"></param>
        /// <param name="specialSkillEffectReceive"></param>
        public BattleUnitAttackEffect(BattleViewAttackEffect effect, BattleViewAttackEffect skillEffect,
            BattleViewAttackEffect specialSkillEffect,
            BattleViewReceiveEffect effectReceive, BattleViewReceiveEffect skillEffectReceive,
            BattleViewReceiveEffect specialSkillEffectReceive)
        {
            _battleViewAttackEffect = effect;
            _battleViewAttackSkillEffect = skillEffect;
            _battleViewAttackSpecialSkillEffect = specialSkillEffect;
            _battleViewReceiveEffect = effectReceive;
            _battleViewReceiveSkillEffect = skillEffectReceive;
            _battleViewReceiveSpecialSkillEffect = specialSkillEffectReceive;
        }

        /// <summary>
        /// Leaves the Skill2 attack field and all receive fields unassigned, so objects built here
        /// fit only Basic and Skill1 attack-side lookups; GetHitEffectNames and the receive getters
        /// read the other fields.
        /// </summary>
        public BattleUnitAttackEffect(BattleViewAttackEffect effect, BattleViewAttackEffect skillEffect)
        {
            _battleViewAttackEffect = effect;
            _battleViewAttackSkillEffect = skillEffect;
        }

        /// <summary>
        /// Any other slot, including None, logs the value and returns a new empty list.
        /// </summary>
        public List<string> GetEffectKeys(SkillSlotIndex skillIndex)
        {
            switch (skillIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewAttackEffect.GetEffectKeys();
                case SkillSlotIndex.Skill1:
                    return _battleViewAttackSkillEffect.GetEffectKeys();
                case SkillSlotIndex.Skill2:
                    return _battleViewAttackSpecialSkillEffect.GetEffectKeys();
                default:
                    Debug.LogError(skillIndex);
                    return new List<string>();
            }
        }

        /// <summary>
        /// None and unknown slots log and return null, so callers must handle a missing prefab.
        /// </summary>
        public GameObject GetEffectPrefab(SkillSlotIndex skillIndex, string effectName)
        {
            switch (skillIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewAttackEffect.GetEffectPrefab(effectName);
                case SkillSlotIndex.Skill1:
                    return _battleViewAttackSkillEffect.GetEffectPrefab(effectName);
                case SkillSlotIndex.Skill2:
                    return _battleViewAttackSpecialSkillEffect.GetEffectPrefab(effectName);
                default:
                    Debug.LogError(skillIndex);
                    return null;
            }
        }

        /// <summary>
        /// None gives Body; any other unmatched value falls through to Center without logging.
        /// </summary>
        public PositionType GetPositionType(SkillSlotIndex slotIndex)
        {
            switch (slotIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewReceiveEffect.PositionType;
                case SkillSlotIndex.Skill1:
                    return _battleViewReceiveSkillEffect.PositionType;
                case SkillSlotIndex.Skill2:
                    return _battleViewReceiveSpecialSkillEffect.PositionType;
                case SkillSlotIndex.None:
                    return PositionType.Body;
            }

            return PositionType.Center;
        }

        /// <summary>
        /// Same fallbacks as GetPositionType: None gives Body and other values give Center.
        /// </summary>
        public PositionType GetBlockPositionType(SkillSlotIndex slotIndex)
        {
            switch (slotIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewReceiveEffect.BlockPositionType;
                case SkillSlotIndex.Skill1:
                    return _battleViewReceiveSkillEffect.BlockPositionType;
                case SkillSlotIndex.Skill2:
                    return _battleViewReceiveSpecialSkillEffect.BlockPositionType;
                case SkillSlotIndex.None:
                    return PositionType.Body;
            }

            return PositionType.Center;
        }

        /// <summary>
        /// Unlike the two getters above, unmatched values other than None are logged before falling
        /// back to Center.
        /// </summary>
        public PositionType GetShockPositionType(SkillSlotIndex slotIndex)
        {
            switch (slotIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewReceiveEffect.ShockPositionType;
                case SkillSlotIndex.Skill1:
                    return _battleViewReceiveSkillEffect.ShockPositionType;
                case SkillSlotIndex.Skill2:
                    return _battleViewReceiveSpecialSkillEffect.ShockPositionType;
                case SkillSlotIndex.None:
                    return PositionType.Body;
                default:
                    Debug.LogError(slotIndex);
                    break;
            }

            return PositionType.Center;
        }

        /// <summary>
        /// Reads the attack-side objects; None gives Field_Center and other values give Target.
        /// </summary>
        public RelativeFieldPosition GetShockFieldPositionType(SkillSlotIndex slotIndex)
        {
            switch (slotIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewAttackEffect.ShockFieldPositionType;
                case SkillSlotIndex.Skill1:
                    return _battleViewAttackSkillEffect.ShockFieldPositionType;
                case SkillSlotIndex.Skill2:
                    return _battleViewAttackSpecialSkillEffect.ShockFieldPositionType;
                case SkillSlotIndex.None:
                    return RelativeFieldPosition.Field_Center;
            }

            return RelativeFieldPosition.Target;
        }

        /// <summary>
        /// ヒット演出のプレハブ（黄色ヒットエフェクトなど）の取得
        /// </summary>
        /// <param name="slotIndex"></param>
        /// <returns></returns>
        public GameObject GetHitEffectPrefab(SkillSlotIndex slotIndex)
        {
            // There is no None case; None and any other value fall back to the Basic attack's hit
            // effect.
            switch (slotIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewAttackEffect.HitEffectGameObject;
                case SkillSlotIndex.Skill1:
                    return _battleViewAttackSkillEffect.HitEffectGameObject;
                case SkillSlotIndex.Skill2:
                    return _battleViewAttackSpecialSkillEffect.HitEffectGameObject;
            }

            return _battleViewAttackEffect.HitEffectGameObject;
        }

        /// <summary>
        /// None counts as hitting all targets (true); other unmatched values give false.
        /// </summary>
        public bool IsAllEffect(SkillSlotIndex slotIndex)
        {
            switch (slotIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewAttackEffect.AllEffectFlag;
                case SkillSlotIndex.Skill1:
                    return _battleViewAttackSkillEffect.AllEffectFlag;
                case SkillSlotIndex.Skill2:
                    return _battleViewAttackSpecialSkillEffect.AllEffectFlag;
                case SkillSlotIndex.None:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same fallbacks as GetShockFieldPositionType, but reads each slot's RelativeFieldPosition
        /// instead.
        /// </summary>
        public RelativeFieldPosition GetFieldPositionType(SkillSlotIndex slotIndex)
        {
            switch (slotIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewAttackEffect.RelativeFieldPosition;
                case SkillSlotIndex.Skill1:
                    return _battleViewAttackSkillEffect.RelativeFieldPosition;
                case SkillSlotIndex.Skill2:
                    return _battleViewAttackSpecialSkillEffect.RelativeFieldPosition;
                case SkillSlotIndex.None:
                    return RelativeFieldPosition.Field_Center;
            }

            return RelativeFieldPosition.Target;
        }

        /// <summary>
        /// Scale comes from the receive side; None and unmatched slots give 1.0.
        /// </summary>
        public float GetEffectScale(SkillSlotIndex slotIndex)
        {
            switch (slotIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewReceiveEffect.EffectScale;
                case SkillSlotIndex.Skill1:
                    return _battleViewReceiveSkillEffect.EffectScale;
                case SkillSlotIndex.Skill2:
                    return _battleViewReceiveSpecialSkillEffect.EffectScale;
                case SkillSlotIndex.None:
                    return 1.0f;
            }

            return 1.0f;
        }


        /// <summary>
        /// Shock scale comes from the attack side, unlike GetEffectScale; None and unmatched slots
        /// give 1.0.
        /// </summary>
        public float GetShockEffectScale(SkillSlotIndex slotIndex)
        {
            switch (slotIndex)
            {
                case SkillSlotIndex.Basic:
                    return _battleViewAttackEffect.ShockEffectScale;
                case SkillSlotIndex.Skill1:
                    return _battleViewAttackSkillEffect.ShockEffectScale;
                case SkillSlotIndex.Skill2:
                    return _battleViewAttackSpecialSkillEffect.ShockEffectScale;
                case SkillSlotIndex.None:
                    return 1.0f;
            }

            return 1.0f;
        }


        /// <summary>
        /// Concatenates Basic, Skill1 and Skill2 names in that order; duplicates are kept.
        /// </summary>
        public List<string> GetHitEffectNames()
        {
            var list = new List<string>();
            list.AddRange(_battleViewAttackEffect.GetHitEffectNames());
            list.AddRange(_battleViewAttackSkillEffect.GetHitEffectNames());
            list.AddRange(_battleViewAttackSpecialSkillEffect.GetHitEffectNames());

            return list;
        }
    }
}
