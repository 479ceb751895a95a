/*
 * Contract for a persistent state on a unit. It links its effect set, origin and target units, and
 * tracks its start turn, consumed turns and expiry. Over its life it runs StartApply, UpdateApply
 * and EndApply, and EndApply takes the end reason and an optional causing effect set. It also
 * counts how often each behaviour has affected the unit, stores values per behaviour part, and
 * holds attached handlers and disposables.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;
using BattleStage.Scripts.View;
using System;
using System.Collections.Generic;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Status
{
    /// <summary>
    /// 永続的に効果を発動する（記録する）状態を処理する
    /// 発動状態。
    /// 
    /// ただどの永続化状態もこのインターフェースを満たす。
    /// つまりタイプは使わずともその保持データで効果を決める。
    /// 
    /// また、永続化状態は複数の要素を持っている場合、
    /// いくつかの性質は更新・参照しない場合がある。
    /// 必要な性質は使用時に加算して変更するので。
    /// （サブスキル使用時のTurnCountなど）
    /// 
    /// </summary>
    public interface IPersistentState
    {
        [Show] Category Category { get; }
        bool IsNotExpired { get; } //終了していない
        bool IsActive { get; } //効果を発動している

        SkillEffectSet EffectSet { get; }
        int BeginTurn { get; }
        int ConsumedTurns { get; } //既に消費済みの経過ターン数
        bool IsExpired { get; } //終了したか
        bool IsImmortal { get; } //終わらない
        CharacterUnit TargetUnit { get; } //対象となるユニット
        CharacterUnit OriginUnit { get; } //オリジン
        int GetAffectCountOf(ISkillBehaviour behaviour);
        void IncrementAffectCountOf(ISkillBehaviour behaviour);

        PersistentStateRemainCountInfo GetRemainCount();

        void StartApply(CharacterUnit unit); //効果を発揮する
        void UpdateApply(CharacterUnit unit); //ターン経過による発動効果
        void EndApply(CharacterUnit unit, StateEndReason reason, ISkillEffectSet cause = null); //終了

        void ResetOnContinue(); //ターンを持ち越して終了しない状態では、継続することが決定した際にリセットできるようにしておく。
        //特定ターンにのみに作用するような状態では使用しない。


        void SetValue<T>(BehaviourPartID id, T data) where T : class;
        /// <summary>
        /// The named overload lets one part store several values under different names. It has no
        /// class constraint, so value types such as int can be stored.
        /// </summary>
        void SetValue<T>(BehaviourPartID id, string name, T data);
        T GetValue<T>(BehaviourPartID id) where T : class;
        T GetValue<T>(BehaviourPartID id, string name);
        IEnumerable<HandlerBase> EnumHandlers();
        void Attach(HandlerBase handler);
        void Attach(IDisposable disposable);
    }
}
