/*
 * Builds the attack steps for a ranged unit. The steps are the attack task, a wait for the
 * attacker's animation with a 25-second timeout, and, beside that wait, shock impacts fired on
 * every target of each main-target result. The wait motion then plays alongside the skill effect,
 * followed by the on-use extra effect. Each impact's point comes from the attacker's shock field
 * setting. Its scale is the skill slot's shock scale, mirrored to match the attacker's facing.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.AnimationBuilder.Tasks;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.View;
using BattleStage.Scripts.View.VisualTask;
using UniRx;
using UnityEngine;
using Observable = UniRx.Observable;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    public class LongRangeAttackAnimation : AttackAnimationBase
    {
        public LongRangeAttackAnimation(AnimationRequestData req)
            : base(req)
        {
        }
        
        protected override AnimationScenario BuildAttakingSteps(AnimationScenario scenario)
        {
            // 呼び出しもと
            var attacker = RequestData.EffectTarget.OperatorUnit;
            var attackerAvatar = attacker.Avater;
            
            scenario += CreateTask<LongRangeAttack>();
            // The shock impacts are started with a bare Subscribe inside Do, so the LongRange task
            // finishes at once and nothing waits for the impacts to end.
            scenario += attackerAvatar.WaitForPlayAnimation()
                .ToTask("WaitForHit")
                .SetTimeout(25, OnTimeouted)
                .AddPararell(
                    Observable.ReturnUnit()
                        .Do(_ => AttackLongRange().Subscribe())
                        .ToTask("LongRange")
                );

            scenario += CreateTask<OperatorSetWaitMotion>()
                .AddPararell(
                    PlayEffectAsObservable()
                        .ToTask("PlayEffect")
                );

            scenario += CreateTask<SkillOnUseExtraEffect>();

            return scenario;
        }

        /// <summary>
        /// ショックアニメーション
        /// </summary>
        /// <param name="targetPosition">対象者の位置</param>
        /// <param name="scale">飛ばすやつの大きさ</param>
        private IObservable<Unit> GetShockAnimation(
            Vector3 targetPosition,
            Vector3 scale
        )
        {
            var attacker = RequestData.EffectTarget.OperatorUnit.Avater;
            // SlotIndex selects the shock animation: 0 is attack, 1 is skill1 and 2 is skill2. Any
            // other value throws IndexOutOfRangeException from the array lookup.
            var shockType = _convertTable[(int) RequestData.SkillData.SlotIndex];
            return attacker.PlayShockAnimationAsObservable(shockType, targetPosition, scale);
        }

        /// <summary>
        /// 遠距離攻撃ショック
        /// </summary>
        private IObservable<Unit> AttackLongRange()
        {
            var result = new List<IObservable<Unit>>();

            // Results that are not main targets get no shock; each main result adds one impact per
            // target unit.
            var datas = RequestData.SkillData.SkillResultDataList
                .Where(x => x.IsMainTarget)
                .Select(AttackLongRangeBySkillResultData);

            result.AddRange(datas);

            // WhenAll completes once every impact animation has completed.
            return Observable.WhenAll(result);
        }

        /// <summary>
        /// スキル結果データごとの遠距離攻撃ショック
        /// </summary>
        /// <param name="resultData">スキル結果データ</param>
        private IObservable<Unit> AttackLongRangeBySkillResultData(SkillEffectResultData resultData)
        {
            // 呼出し元
            var attacker = RequestData.EffectTarget.OperatorUnit.Avater;

            // 対象者リスト
            var targetList = resultData.TargetUnits
                .Select(obj => obj.Avater);

            var result = new List<IObservable<Unit>>();
            foreach (var target in targetList)
                result.Add(AttackLongRangeShockEffectValue(attacker, target));

            return Observable.WhenAll(result);
        }

        private IObservable<Unit> AttackLongRangeShockEffectValue(
            Avatar.Avatar avatar,
            Avatar.Avatar target
        ) {
            // 使用するスキルのスロットインデックス
            var slotIndex = RequestData.SkillData.SlotIndex;

            // 着弾位置
            var shockFieldPos = avatar.BattleUnitAttackEffect.GetShockFieldPositionType(slotIndex);

            Vector3 targetPos;
            // Target places the impact at a point on the target avatar; any other field position
            // uses one fixed field point, so every target gets an impact at the same spot.
            if (shockFieldPos == RelativeFieldPosition.Target)
            {
                var shockPosType = avatar.BattleUnitAttackEffect.GetShockPositionType(slotIndex);
                // The impact point is the target's effect anchor chosen by the slot's shock
                // position type.
                targetPos = target.GetEffectViewTypePosition(shockPosType).position;
            }
            else
            {
                // The field point depends on which side the operator belongs to.
                targetPos = SingletonMonoBehaviour<BackGroundViewModel>.Instance
                    .GetFieldTarget(shockFieldPos, RequestData.EffectTarget.OperatorUnit.IsEnemy)
                    .transform.position;
            }

            return GetShockAnimation(
                targetPos,
                ScaleToRelative(
                    // @note Prefabの状態だとCLが破損しているのでSpawn済みの位置を基準とする
                    avatar.transform.localScale,
                    avatar.BattleUnitAttackEffect.GetShockEffectScale(slotIndex)
                )
            );
        }
        
        /// <summary>
        /// Only the sign of the x scale is used, so the effect flips with the attacker's facing. An
        /// x scale of -1 with scalar 1.5 gives (-1.5, 1.5, 1). Mathf.Sign treats 0 as positive.
        /// </summary>
        private Vector3 ScaleToRelative(Vector3 scale, float scalar)
        {
            var sign = Mathf.Sign(scale.x);
            return new Vector3(scalar * sign, scalar, 1f);
        }

        /// <summary>
        /// Indexed by skill slot in GetShockAnimation, so its order must match the slot numbering.
        /// </summary>
        private static readonly AvatarAnimationType[] _convertTable =
        {
            AvatarAnimationType.attack_shock,
            AvatarAnimationType.skill1_shock,
            AvatarAnimationType.skill2_shock
        };
    }
}
