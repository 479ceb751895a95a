/*
 * Moves the operator unit in two legs inside an observable sequence. First come the snapshot and
 * extra status effects for the start of the turn. Then a coroutine slides the unit toward its
 * target point, jumps it to x = -30, and slides it to the target point again. The end-turn
 * snapshot and status effects follow. Each leg takes half of the skill's LimitFrame and advances
 * one step per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.InWaveAction;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    /// <summary>
    /// コンテニューランニングのアニメーションクラスです。
    /// </summary>
    [Obsolete("コンテニューランニングは無くなりました")]
    public class ContinueRunningAnimation
        : AnimationBase
    {
        private readonly ReactiveProperty<bool> _moveing = new ReactiveProperty<bool>(false);

        public ContinueRunningAnimation(AnimationRequestData req)
            : base(req)
        {
        }

        public IObservable<bool> OnMoveing()
        {
            return _moveing;
        }

        protected override IObservable<Unit> Build()
        {
            return Observable.Concat(
                GetApplySnapshotTask(AttackAnimationTiming.BeginTurn),
                GetExtraStatusAnimations(AttackAnimationTiming.BeginTurn),
                Observable.FromCoroutine(q => MoveAction()),
                GetApplySnapshotTask(AttackAnimationTiming.BeforeEndTurn),
                GetExtraStatusAnimations(AttackAnimationTiming.BeforeEndTurn)
            );
        }

        // 移動の座標計算
        private IEnumerator MoveAction()
        {
            var originalPoint = RequestData.EffectTarget.OperatorUnit.transform.position;
            var targetPoint = RequestData.EffectTarget.TargetPoint;

            if (targetPoint == originalPoint)
            {
                // When the unit already stands on the target point, the first leg aims 30 units
                // further along x so that the unit visibly moves.
                targetPoint = new Vector3(RequestData.EffectTarget.TargetPoint.x + 30.0f,
                    RequestData.EffectTarget.TargetPoint.y, RequestData.EffectTarget.TargetPoint.z);
            }

            // Integer division: LimitFrame 61 gives 30 frames per leg, while LimitFrame 1 gives 0
            // and both legs skip their loop, though the jump to x = -30 still happens.
            var frameSplit = RequestData.SkillData.LimitFrame / 2;
            
            // Each leg runs to its end before the code after it continues.
            yield return MovePoint(frameSplit, originalPoint, targetPoint);

            targetPoint = RequestData.EffectTarget.TargetPoint;
            // The second leg starts from x = -30 with the current y and z, whatever position the
            // first leg ended on.
            RequestData.EffectTarget.OperatorUnit.transform.position =
                new Vector3(-30.0f,
                    RequestData.EffectTarget.OperatorUnit.transform.position.y,
                    RequestData.EffectTarget.OperatorUnit.transform.position.z);
            
            originalPoint = RequestData.EffectTarget.OperatorUnit.transform.position;

            yield return MovePoint(frameSplit, originalPoint, targetPoint);

            yield return null;
        }

        /// <summary>
        /// 位置を移動
        /// </summary>
        /// <param name="frameSplit">移動にかけるフレーム数</param>
        /// <param name="objectPoint">開始位置</param>
        /// <param name="targetPosition">ターゲット位置</param>
        private IEnumerator MovePoint(
            int frameSplit,
            Vector3 objectPoint,
            Vector3 targetPosition
        ) {
            // t runs through 0, 1/n, and so on up to (n-1)/n. With frameSplit 4, the unit is
            // placed at 0%, 25%, 50% and 75% of the way over four frames.
            for (var secondLocalFrame = 0; secondLocalFrame < frameSplit; secondLocalFrame++)
            {
                var secondDeltaPosition = Vector3.Lerp(
                    objectPoint,
                    targetPosition,
                    (float) secondLocalFrame / frameSplit
                );

                // Adding the difference to the current position puts the unit exactly on the
                // interpolated point.
                var diffPosition = secondDeltaPosition - RequestData.EffectTarget.OperatorUnit.transform.position;
                RequestData.EffectTarget.OperatorUnit.transform.position += diffPosition;
                yield return false;
            }

            yield return null;
        }
    }
}
