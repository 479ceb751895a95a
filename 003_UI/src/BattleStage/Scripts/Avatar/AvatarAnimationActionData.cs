/*
 * Serializable per-avatar data set in the inspector: where the avatar moves for a basic attack and
 * for each of two skills, plus start and end frame counts for the attack, skill and special-skill
 * moves. The class exposes only getters, so these values come from serialized data alone. A small
 * extension on AvatarAnimationType sits alongside it.
 */
using System;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Effect.ExtraState;
using UnityEngine;

namespace BattleStage.Scripts.Avatar
{
    [Serializable]
    public class AvatarAnimationActionData
    {
        [SerializeField, Header("攻撃時の移動先")] private RelativeFieldPosition _basicAttackPosition;
        [SerializeField, Header("攻撃時の移動先")] private RelativeFieldPosition _skill1AttackPosition;
        [SerializeField, Header("攻撃時の移動先")] private RelativeFieldPosition _skill2AttackPosition;

        /// <summary>
        /// Frame counts are unsigned, so they cannot go negative; each pair starts at 10 for newly
        /// created data.
        /// </summary>
        [SerializeField, Header("攻撃時の移動開始フレーム数")] private uint _attackframeStart = 10;
        [SerializeField, Header("攻撃時の移動終了フレーム数")] private uint _attackframeEnd = 10;

        [SerializeField, Header("スキル時の移動開始フレーム数")] private uint _skillFrameStart = 10;
        [SerializeField, Header("スキル時の移動終了フレーム数")] private uint _skillFrameEnd = 10;

        [SerializeField, Header("スキル時の移動開始フレーム数")] private uint _specialSkillFrameStart = 10;
        [SerializeField, Header("スキル時の移動終了フレーム数")] private uint _specialSkillFrameEnd = 10;

        public uint AttackFrameStart { get { return _attackframeStart; } }
        public uint AttackFrameEnd { get { return _attackframeEnd; } }

        public RelativeFieldPosition BasicAttackPosition { get { return _basicAttackPosition; } }

        public uint SkillFrameStart { get { return _skillFrameStart; } }
        public uint SkillFrameEnd { get { return _skillFrameEnd; } }

        public RelativeFieldPosition Skill1AttackPosition { get { return _skill1AttackPosition; } }

        /// <summary>
        /// Reads _specialSkillFrameStart and pairs with SpecialSkillFrameEnd.
        /// </summary>
        public uint SpecialSkillFlameStart { get { return _specialSkillFrameStart; } }
        public uint SpecialSkillFrameEnd { get { return _specialSkillFrameEnd; } }

        public RelativeFieldPosition Skill2AttackPosition { get { return _skill2AttackPosition; } }

    }

    public static class AvatarAnimationTypeExtenion
    {
        /// <summary>
        /// True only for damage, debuff and wait; any other animation type gives false.
        /// </summary>
        public static bool IsShowUnitStatusType(this AvatarAnimationType type)
        {
            return type == AvatarAnimationType.damage || type == AvatarAnimationType.debuff || type == AvatarAnimationType.wait;
        }
    }
}
