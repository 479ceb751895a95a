/*
 * Brings a sub unit into the battlefield. Process swaps the party data right away. BuildAnimation
 * then swaps the on-screen formation and plays the arrival animation. When the party has no slot
 * to exchange, or the operator dies before playback, the action ends without an animation.
 */
using System.Linq;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Timeline;
using BattleStage.Scripts.View;
using UnityEngine;
using BattleStage.Scripts.Debug;

namespace BattleStage.Scripts.Domain.InWaveAction
{
    /// <summary>
    /// サブユニットが戦場に乱入するときに使用するクラス.
    /// </summary>
    public class ActionJoinSubUnit : ActionBase
    {
        /// <summary>
        /// 入れ替えを行うFellowPartyメンバー
        /// </summary>
        CharacterUnit _targetUnit;
        /// <summary>
        /// Both indices are written by Process and read by BuildAnimation, so BuildAnimation relies
        /// on Process having run first.
        /// </summary>
        int           _firstVacantSlotIndex;
        int           _operatorBeforeIndex;

        bool          _isComplete;

        /// <summary>入れ替えを行うFellowPartyメンバーを返す.</summary>
        public CharacterUnit TargetUnit
        {
            get { return _targetUnit; }
        }

        public override bool IsComplete
        {
            get { return _isComplete; }
        }

        public ActionJoinSubUnit(CharacterUnit operatorUnit)
            : base(operatorUnit)
        {
            // The first exchangeable member of the operator's party, or null if there is none.
            _targetUnit = operatorUnit.FellowParty.ExchangeableUnits.FirstOrDefault();
            _isComplete = false;
        }

        public override void Process()
        {
            // Marks the action complete with no data changes, so BuildAnimation then returns null.
            if(!OperatorUnit.FellowParty.ShouldExchangeSlot)
            {
                _isComplete = true;
                return;
            }

            // Both indices are taken before TryFillVacantSlots changes the party data, because the
            // view swap later needs the layout as it was before the fill.
            _firstVacantSlotIndex = OperatorUnit.FellowParty.FindFirstVacantSlotIndex();
            _operatorBeforeIndex  = OperatorUnit.FellowParty.IndexOfCharacterUnit(OperatorUnit);

            // 一気に入れ替えるとデータとViewがかち合うので、追加する際だけ先に実データのみ入れ替える
            OperatorUnit.FellowParty.TryFillVacantSlots();

            // アナウンサー呼び出し
            EventCenter.Fire(new Event_UnitDeployed(OperatorUnit, joinSubUnit:true));

            // 新たに先頭になったユニットを行動可能にする
            // 最初から実データ入れ替えをすると、この先頭になったユニットが一微ゲージに含まれてしまうので後に処理する
            TimelineModel.Instance.ProcessInWaveDeploy(OperatorUnit);

            DebugLogger.JoinSubUnit(OperatorUnit);
        }

        public override IAnimation BuildAnimation()
        {
            // フレンドメンバーを下がらせてOperatorUnitが登場するアニメーション
            if(IsComplete)
            {
                return null;
            }

            // このタイミングでOperatorUnitが死亡した場合は、再生せずサクッと終了させる
            if(!OperatorUnit.Exists)
            {
                _isComplete = true;
                return null;
            }

            // モデル上のデータを入れ替える
            OperatorUnit.MyPartyController().SwapFomation(OperatorUnit.ToBattleUnit(), _firstVacantSlotIndex, _operatorBeforeIndex);
            var targetObject = OperatorUnit.MyPartyController().GetFormation(_firstVacantSlotIndex);

            // The operator animates toward the world position of the formation object at the slot
            // that was vacant.
            var operatorData = new AnimationEffectTargetData(OperatorUnit.ToBattleUnit(), targetObject.transform.position);
            var actionData   = new AnimationActionData(false);
            var requestData  = new AnimationRequestData(AvatarMotionType.JoinSubUnit, operatorData, actionData, _modelSnapshots);
            return new AnimationBuilder.AnimationBuilder().Build(requestData);
        }

        public override void OnCompleted()
        {
            _isComplete = true;
        }
    }
}
