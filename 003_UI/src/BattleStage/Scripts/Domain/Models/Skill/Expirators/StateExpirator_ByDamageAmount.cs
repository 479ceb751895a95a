/*
 * Ends a persistent state once the HP its target unit has lost while the state is active adds up
 * past a configured amount. OnBeginState subscribes to HP change events for the state's target and
 * keeps a running float total of each drop in the state, under this instance's ID. Expired
 * compares that total with the threshold, and OnBeforeStateEnd disposes the subscription kept in
 * the same state. JudgeDuplication weighs the headroom left in a matching earlier state against
 * this one's amount.
 */
using SimpleJSON;
using System;
using System.Diagnostics;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using BattleStage.Scripts.View;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    /// <summary>
    /// Event_UnitHPChangeの値の変化(絶対値)を累積して一定値以上になったら失効する
    /// HPが回復して値が戻っても累積値が引かれることはなく、戻りきっても全回復になることなどなければ累積値が空になることもない
    /// (このクラス自体はDoTやHoT(doTとhot)自体にどうこうするわけではないことに注意)
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class StateExpirator_ByDamageAmount
        : IPersistentStateExpirator, IJsonInitializable, IDebugDescriptable
    {
        /// <summary>
        /// Key read from the "arguments" object of the JSON node in Initialize.
        /// </summary>
        public const string JN_AMOUNT = "amount";

        private int _amount;

        public BehaviourPartID ID { get { return _id; } }
        /// <summary>
        /// A fresh ID for each instance; every value this expirator keeps in a state is stored
        /// under it, so two expirators sharing one state don't read each other's totals or
        /// subscriptions.
        /// </summary>
        private readonly BehaviourPartID _id = BehaviourPartID.New();

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            _amount = args[JN_AMOUNT].AsInt;
        }

        //状態用のキーを表す文字列 ゲーム内で固有であれば何でもよい (ただしdurationやeachturnの内部で使われるものや状態の外で使われるものと衝突していてはいけない)
        private const string ACCUMULATED_DAMAGE_KEY = "accumulatedDamage";

        public void OnBeginState(CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
            //状態の開始時点で購読するようにしておいて、
            //状態が終わった時点で購読するのを止める
            var disposable = EventCenter.Observable<Event_UnitHPChange>()
                .Where(x => x.TargetUnit.UnitID == state.TargetUnit.UnitID)
                .Where(x => x.NewHP < x.PreviousHP)
                .Subscribe(x =>
                {
                    // Only drops in HP reach here, so the absolute value equals PreviousHP minus
                    // NewHP; for example, a fall from 120 to 90 adds 30 to the total.
                    float accumulated = state.GetValue<float>(_id, ACCUMULATED_DAMAGE_KEY);
                    accumulated += Mathf.Abs(x.NewHP - x.PreviousHP);
                    state.SetValue<float>(_id, ACCUMULATED_DAMAGE_KEY, accumulated);
                });

            // Kept in the state so that OnBeforeStateEnd, which is given only the state, can find
            // and dispose this subscription.
            state.SetValue<IDisposable>(_id, disposable);
        }

        public bool Expired(IPersistentState state)
        {
            // The test is strictly greater: with an amount of 100, drops of 60 and 40 give 100 and
            // the state stays; one more point of damage makes it 101 and it expires.
            return GetCurrentAmount(state) > _amount;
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

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var found = this.FindSame(earlierState);
            if (found == null)
            {
                //設定が違うので判定不能
                return DuplicationJudgement.Undecidable;
            }

            //わざわざ設定値を取り直すまでもないのでとっくに取り出してある自身のを使ってます
            float currentAmount = found.GetRemainAmount(earlierState);
            // Remaining headroom is the amount minus the earlier state's total, for example 100 -
            // 30 = 70, and it is weighed against this instance's amount to decide between the two
            // states.
            return currentAmount.AcceptGreater(_amount);
        }

        private float GetCurrentAmount(IPersistentState state)
        {
            return state.GetValue<float>(_id, ACCUMULATED_DAMAGE_KEY);
        }

        protected float GetRemainAmount(IPersistentState state)
        {
            var remain = _amount - GetCurrentAmount(state);
            return remain;
        }

        public PersistentStateRemainCountInfo MakeRemainInfo(IPersistentState state)
        {
            //基本設定値に対しての比率での表示ができない数値なのでとりあえず省略
            return null;
        }

        #region exclude

        public string DebugDescription { get { return ToString(); } }
        #endregion
    }
}
