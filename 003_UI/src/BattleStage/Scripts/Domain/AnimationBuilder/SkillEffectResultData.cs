/*
 * Gathers one skill effect's result for the animation builder. It copies the operator, effect set
 * ID, category, element, target units and per-unit hit data from a SkillProcessData. It pairs
 * these with a HitTypeMap. The two public constructors differ only in where hit types come from:
 * the active turn situation's map, or one hit type written for every processing target. Per-unit
 * hit data is rebuilt as fresh ConsumableHitDataList objects, so the builder can consume them
 * without touching the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.Utils;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    /// <summary>
    /// UnitdChecker作成用。
    /// アニメーションビルダーに渡す必要がある各種情報をまとめたクラス。
    /// </summary>
    public class SkillEffectResultData
    {
        private SkillEffectResultData(SkillProcessData source, HitTypeMap map)
        {
            // A null owner leaves OperatorUnit null instead of throwing.
            OperatorUnit = source.OwnerUnit?.ToBattleUnit();
            EffectSetID = source.EffectSet.InstanceID;
            IsPersistentState = source.EffectSet.PersistentState != null;
            Category = source.EffectSet.Category;
            SkillElement = source.Element;
            TargetUnits = source
                .ProcessingTargetUnits
                .Select(CharacterUnitExtensions.ToBattleUnit)
                .ToList();
            // An effect set that overrides its target selector is marked as not the main one.
            IsMainTarget = !source.EffectSet.HasOverrideTargetSelector;
            //valuesMapはアニメーションビルダーで消費するので、完全に別のインスタンスにしておく必要がある
            ValuesMap = source.ValuesMap.ToDictionary(x => x.Key, x => new ConsumableHitDataList(x.Key, x.Value));
            IsAfterStateEnd = source.IsAfterStateEnd;
            // The cast throws InvalidCastException when EffectSet is not a SkillEffectSet. The
            // weak reference does not keep the extra-effect setting alive on its own, so
            // OnUseExtraEffect can come back empty after it is collected.
            _OnUseExtraEffectReference = new WeakReference<ActivateEffectSetting>(((SkillEffectSet) source.EffectSet).ExtraEffectSetting);
            // Assigned last so that the hitTypeForAll constructor can fill this map after the
            // private constructor returns.
            _hitTypeMap = map;
        }
        /// <summary>
        /// ISkillProcessData からの、バトル情報を見ながらの生成
        /// </summary>
        /// <param name="source"></param>
        public SkillEffectResultData(SkillProcessData source) : this(
            source, new HitTypeMap(TurnSituation.GetActiveSkillSituationSafely().HitTypeMap)
        )
        {
        }




        /// <summary>
        /// ISkillProcessData からの明示的に指定した値による生成（none検査用に使われる想定）
        /// </summary>
        /// <param name="source"></param>
        /// <param name="hitTypeForAll">すべてのターゲットにセットする HitType</param>
        public SkillEffectResultData(SkillProcessData source, HitType hitTypeForAll) : this(source, new HitTypeMap())
        {
            // The private constructor received an empty map; every processing target now gets the
            // same hit type.
            _hitTypeMap.SetForAllTargets(source.ProcessingTargetUnits, hitTypeForAll);
        }




        /// <summary>
        /// スキル発動者のID
        /// </summary>
        public Controller.BattleUnit OperatorUnit { get; private set; }


        /// <summary>
        /// EffectSetに紐づくID
        /// </summary>
        public EffectSetInstanceID EffectSetID;
        
        
        /// <summary>
        /// 永続入り（シート）であるか
        /// </summary>
        public bool IsPersistentState { get; }

        /// <summary>
        /// 攻撃種別
        /// </summary>
        public Category Category;
        
        /// <summary>
        /// アビリティ属性
        /// </summary>
        public Element SkillElement;

        /// <summary>
        /// ターゲットID
        /// </summary>
        public List<Controller.BattleUnit> TargetUnits;

        /// <summary>
        /// 本命のEffectSetであるかどうか
        /// </summary>
        public bool IsMainTarget { get; private set; }

        /// <summary>
        /// Set once by the constructors and read only through GetHitType.
        /// </summary>
        private HitTypeMap _hitTypeMap;

        /// <summary>
        /// ターゲットの当たり値マップ
        /// </summary>
        public Dictionary<UnitID, ConsumableHitDataList> ValuesMap;

        private readonly WeakReference<ActivateEffectSetting> _OnUseExtraEffectReference;

        /// <summary>
        /// このEffectSet発動時にオペレーターが発動する追加効果
        /// </summary>
        public ActivateEffectSetting OnUseExtraEffect => _OnUseExtraEffectReference.GetTarget();

        public HitType GetHitType(UnitID unitID) => _hitTypeMap.Get(unitID);

        /// <summary>
        /// A unit missing from ValuesMap gets a new empty list on every call. That list is not
        /// stored, so anything consumed from it is not remembered between calls.
        /// </summary>
        public ConsumableHitDataList GetValuesForUnit(UnitID unitID)
        {
            if ( ! ValuesMap.TryGetValue(unitID, out var valuesForUnit))
            {
                valuesForUnit = new ConsumableHitDataList(unitID, new List<HitData>());
            }


            return valuesForUnit;
        }


        public bool IsAfterStateEnd { get; }

        /// <summary>
        /// A hard cast: an ISkillProcessData that is not a SkillProcessData throws
        /// InvalidCastException, and a null source fails inside the constructor.
        /// </summary>
        public static SkillEffectResultData FromISkillProcessData(ISkillProcessData source)
            => new SkillEffectResultData((SkillProcessData) source);

        /// <summary>
        /// Same path as the single-argument constructor, so hit types come from the active turn
        /// situation.
        /// </summary>
        public static explicit operator SkillEffectResultData(SkillProcessData source)
            => new SkillEffectResultData(source);

        /// <summary>
        /// 有損スキル情報をログ出力するためのメーソット
        /// </summary>
        /// <param name="message"></param>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        [System.Diagnostics.Conditional("DEVELOPMENT_BUILD")]
        public void LogDump(string message = null)
        {
        }

        public string GetDumpText(string message = null)
        {
            var sb = new StringBuilder();
            return sb.ToString();

        }
    }
}
