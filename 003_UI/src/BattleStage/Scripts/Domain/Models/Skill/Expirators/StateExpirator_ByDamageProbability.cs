/*
 * Gives a persistent state a chance to end each time its target unit loses HP. OnBeginState
 * subscribes to HP change events for the state's target. On each drop it draws a lottery with the
 * configured probability until one draw succeeds, and it latches that result as a flag in the
 * state under this instance's ID. Expired only reads the flag, and OnBeforeStateEnd disposes the
 * subscription stored in the same state.
 */
using Assets.BattleStage.Scripts.Utils;
using SimpleJSON;
using System;
using System.Diagnostics;
using UniRx;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using BattleStage.Scripts.View;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    /// <summary>
    /// ダメージを受けた際に一定確率で失効する
    /// 追加で有効時間を設定しておくような状態が良い
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class StateExpirator_ByDamageProbability
        : IPersistentStateExpirator, IJsonInitializable, IDebugDescriptable
    {
        public const string JN_PROBABILITY = "probability";

        private float _probability;

        public BehaviourPartID ID { get { return _id; } }
        /// <summary>
        /// A per-instance ID under which this expirator keeps its flag and subscription in a state.
        /// </summary>
        private readonly BehaviourPartID _id = BehaviourPartID.New();

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            _probability = args[JN_PROBABILITY].AsFloat;
        }

        //状態用のキーを表す文字列 ゲーム内で固有であれば何でもよい (ただしdurationやeachturnの内部で使われるものや状態の外で使われるものと衝突していてはいけない)
        private const string EXPIRED_BY_PROBABILITY_KEY = "expiredByProbability";

        public bool Expired(IPersistentState state)
        {
            // Only the subscription sets this flag, so the state can read as expired only after at
            // least one HP drop has been drawn on.
            bool expired = state.GetValue<bool>(_id, EXPIRED_BY_PROBABILITY_KEY);
            return expired;
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // Always Undecidable: this expirator never takes part in deciding between an earlier
            // state and a new effect.
            return DuplicationJudgement.Undecidable;
        }

        public PersistentStateRemainCountInfo MakeRemainInfo(IPersistentState state)
        {
            //一応わかるけど
            return null;
        }

        public void OnBeginState(CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
            //状態の開始時点で購読するようにしておいて、
            //状態が終わった時点で購読するのを止める
            var disposable = EventCenter.Observable<Event_UnitHPChange>()
                .Where(x => x.TargetUnit.UnitID == state.TargetUnit.UnitID)
                .Where(x => x.NewHP < x.PreviousHP)
                .Subscribe(x =>
                {
                    //一度失効判定が成功していたら以降のチェックは行わない
                    bool expired = state.GetValue<bool>(_id, EXPIRED_BY_PROBABILITY_KEY);
                    // Once a draw has succeeded the flag stays true, so later hits draw no more
                    // lotteries and can't reset it.
                    if (!expired)
                    {
                        expired = BattleHelper.ExecModelLottery(_probability);
                        state.SetValue<bool>(_id, EXPIRED_BY_PROBABILITY_KEY, expired);
                        // Logs only on the draw that succeeded; failed draws write false and log
                        // nothing.
                        BattleLogger.Log.When(() => { return expired; }).Info(() => { return "Expired by probability on damaged"; }, state);
                    }
                });

            // Kept in the state so OnBeforeStateEnd can dispose it when the state ends.
            state.SetValue<IDisposable>(_id, disposable);
        }

        public void OnBeforeStateEnd(CharacterUnit target, IPersistentState state, StateEndReason reason, ISkillEffectSet trigger = null)
        {
            //購読を破棄
            var disposable = state.GetValue<IDisposable>(_id);
            if (disposable == null)
            {
                return;
            }
            disposable.Dispose();
        }

        #region exclude

        public string DebugDescription { get { return ToString(); } }
        #endregion
    }
}
