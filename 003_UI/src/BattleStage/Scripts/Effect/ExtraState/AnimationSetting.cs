/*
 * Describes an extra-state effect. ActivateEffectSetting names an effect resource, when to
 * activate it and whether to show it on the operator, and resolves that name to the
 * ExtraStateAnimationSetting component on the prefab held by the effect layer controller.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.InWaveAction;
using UnityEngine;

namespace BattleStage.Scripts.Effect.ExtraState {
    [System.Serializable]
    public class ActivateEffectSetting {
        public EffectViewType EffectViewType;
        public string EffectResource;
        public AttackAnimationTiming ActivateTiming;
        public bool ShowOnOperator;

        /// <summary>
        /// Returns null both when the controller has no prefab under EffectResource and when the
        /// prefab lacks the component.
        /// </summary>
        public ExtraStateAnimationSetting LoadPrefab() {
            var prefab = BattleController.Instance.EffectLayerController.GetExtraEffect(EffectResource);
            return prefab == null ? null : prefab.GetComponent<ExtraStateAnimationSetting>();
        }

        /// <summary>
        /// One shared instance for expiry; its fields are public, so a change made through any
        /// reference is seen by every user.
        /// </summary>
        public static readonly ActivateEffectSetting Expired = new ActivateEffectSetting()
                                                                   { EffectViewType = EffectViewType.Expire };
    }

    /// <summary>
    /// AnimationClipだけでは、表示位置と前後が指定できないので、追加情報をプロパティとして持たせる
    /// </summary>
    public class ExtraStateAnimationSetting : MonoBehaviour {
        [Header("アバターにおける表示位置（必須）")]
        public PositionType PositionType;
        [Header("SDの前後どちらか、Onで前,Offで後ろ")]
        public bool IsFront;
        [Header("表示位置内での表示優先度")]
        public int Priority;
        [Header("状態異常モーションフラグ")]
        public bool BadStatusMotionFlag;
        [Header("ストップモーションフラグ")]
        public bool StopMotionFlag;
    }
}
