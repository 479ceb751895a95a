/*
 * Checks that an attack animation fired its required end-of-phase event keys. Create subscribes to
 * the operator avatar's animation events and marks each watched key as fired. When the event
 * stream completes, Validate requires EffectLast, at least one of FlytextLast or
 * EffectFlytextLast, and at least one of DamageLast or EffectDamageLast. Each missing group adds a
 * line to an error text, which is logged as an error against the operator's unit. Burst motions
 * skip the check.
 */
using System.Collections.Generic;
using System.Text;
using Assets.BattleStage.Scripts.Utils;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Debug;
using Program.Scripts.Extensions;
using UniRx;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.AnimationBuilder.Tasks
{
    public class AttackEventKeyValiation :  ITemporalTask
    {
        private AnimationRequestData _requestData;
        /// <summary>
        /// Flags are instance state and are never reset, so reusing an instance carries over keys
        /// fired in an earlier run.
        /// </summary>
        private Dictionary<string, bool> _watchKeys = new Dictionary<string, bool>
        {

        {AvatarAnimationKeyType.EffectLast.ToStringValue(),false},//スキル発動攻撃を行なって来る終了時のキー
        {AvatarAnimationKeyType.EffectDamageLast.ToStringValue(),false},//ダメージ動画及びエフェクトの終了時のキー
        {AvatarAnimationKeyType.EffectFlytextLast.ToStringValue(),false},//フライテキスト終了エフェクトの終了時のキー

        {AvatarAnimationKeyType.FlytextLast.ToStringValue(),false},//フライテキストにセットできるステータスの終了時のキー
        {AvatarAnimationKeyType.DamageLast.ToStringValue(),false},//ダメージを受けた

        };


        /// <summary>
        /// 攻撃に特使して一回だけ発火する事が義務つけされているアニメーションイベントの発火を検査する
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        public IObservable<Unit> Create(AnimationRequestData requestData)
        {
            // Returns a single Unit without subscribing, so _requestData stays unset and Validate
            // never runs.
            if (requestData.AvatarMotionType == AvatarMotionType.Burst) return Observable.ReturnUnit();
            
            // Kept for ShowAnimationTimeOutDialog, which reads the operator and skill names from
            // it.
            _requestData = requestData;

            return requestData.EffectTarget.OperatorUnit.Avater.OnNotifyAnimationEventAsObservable()
                .Where(IsWatchTarget)
                .Select(UpdateFlags)
                .AsUnitObservable()
                .DoOnCompleted(Validate);
        }

        bool IsWatchTarget(string key)
        {
            // Keys outside the dictionary are dropped here, so UpdateFlags only overwrites
            // existing entries and never adds new ones.
            return _watchKeys.ContainsKey(key);
        }

        string UpdateFlags(string key)
        {
            // A key firing twice just sets true again; counts are not tracked.
            _watchKeys[key] = true;
            return key;
        }

        public void Validate()
        {
            var errors = new StringBuilder();

            var flytextLastKey = AvatarAnimationKeyType.FlytextLast.ToStringValue();
            var effectFlytextLastKey = AvatarAnimationKeyType.EffectFlytextLast.ToStringValue();

            //group1
            if (_watchKeys[flytextLastKey] == false && _watchKeys[effectFlytextLastKey] == false)
            {
                // Example: if neither flytext key fired, one line naming both keys is added,
                // followed by the missing-key sentence.
                errors.AppendFormat("{0}または{1}", flytextLastKey, effectFlytextLastKey);
                errors.AppendLine("の発火キーがありません。");
            }

            var effectLastKey = AvatarAnimationKeyType.EffectLast.ToStringValue();
            if (_watchKeys[effectLastKey] == false)
            {
                errors.Append(effectLastKey);
                errors.AppendLine("の発火キーがありません。");
            }

            var damageLastKey = AvatarAnimationKeyType.DamageLast.ToStringValue();
            var effectDamageLastKey = AvatarAnimationKeyType.EffectDamageLast.ToStringValue();

            //group3
            if (_watchKeys[damageLastKey] == false && _watchKeys[effectDamageLastKey] == false)
            {
                errors.AppendFormat("{0}または{1}", damageLastKey, effectDamageLastKey);
                errors.AppendLine("の発火キーがありません。");
            }

            var errorText = errors.ToString();

            // An empty text means all three groups were satisfied and nothing is logged.
            if (errorText.IsNullOrEmpty())
              return;

            ShowAnimationTimeOutDialog(errorText);
        }

        protected void ShowAnimationTimeOutDialog(string errors)
        {
            // Requires an active object named DebugObject; without it GetComponent is called on
            // null and throws before the error is logged.
            var debug = UnityEngine.GameObject.Find("DebugObject").GetComponent<Debug.DebugScenes>();

            var operatorName = _requestData.EffectTarget.OperatorUnit.Avater.name;
            var skillSlot = _requestData.SkillData.SlotIndex;
            var skillName = _requestData.SkillData.UseSkill.Name;
            var message = $"{operatorName}の{skillSlot}:{skillName}の発火キー設定に問題があります。\n{errors}";
            
            // The message is tied to the operator's UnitID so the log entry points to the unit.
            BattleLogger.Log.Error(()=> message, _requestData.EffectTarget.OperatorUnit.UnitID);
        }
    }
}
