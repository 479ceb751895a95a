/*
 * Slides the operator unit from its current position toward its target point, one step per frame
 * for LimitFrame frames, wrapped as an observable through a coroutine.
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
    /// プロローグランニングのアニメーションクラスです。
    /// </summary>
    [Obsolete("PrologueRunningは廃止されました")]
    public class PrologueRunningAnimation
        : AnimationBase
    {
        private UniRx.ReactiveProperty<bool> _moveing = new UniRx.ReactiveProperty<bool>(false);

        public PrologueRunningAnimation(AnimationRequestData req)
            : base(req)
        {
        }

        public IObservable<bool> OnMoveing()
        {
            return _moveing;
        }

        protected override IObservable<Unit> Build()
        {
            // The sequence holds only the movement coroutine; no snapshots or status effects are
            // applied.
            return Observable.Concat(
                Observable.FromCoroutine(q => MoveAction())
            );
        }

        // 移動の座標計算
        private IEnumerator MoveAction()
        {
            // Start and end are captured once, so the interpolation keeps fixed endpoints even as
            // the unit moves.
            var originOperatorPosition = RequestData.EffectTarget.OperatorUnit.transform.position;
            var originTargetPosition = RequestData.EffectTarget.TargetPoint;

            // With LimitFrame 3, the unit is placed at 0, 1/3 and 2/3 of the way on three frames;
            // LimitFrame 0 skips the loop.
            for (int localFrame = 0;
                localFrame < RequestData.SkillData.LimitFrame;
                localFrame++)
            {
                var deltaPosition = Vector3.Lerp(
                    originOperatorPosition,
                    originTargetPosition,
                    (float) localFrame / RequestData.SkillData.LimitFrame
                );

                // Adding the difference puts the unit exactly on the interpolated point.
                var diffPosition = deltaPosition - RequestData.EffectTarget.OperatorUnit.transform.position;
                RequestData.EffectTarget.OperatorUnit.transform.position += diffPosition;
                yield return false;
            }

            yield return null;
        }
    }
}
