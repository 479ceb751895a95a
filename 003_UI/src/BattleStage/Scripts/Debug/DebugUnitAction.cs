/*
 * Drives battle animations for one chosen unit so motions, effects, attacks and skills can be
 * checked in isolation. Every public method except WavePrologue first calls
 * ChangeTargetGameObject, which resolves the acting unit and the target object from the inspector
 * index fields. The attack and skill methods then build skill results per target in
 * MakeRequestData and wrap them in an AnimationRequestData in MakeTargetRequestData, which also
 * advances the current turn to MainTurnAction to set main targets. BuildAndPlayAnimation then
 * plays the request and restores unit state when it completes. _currentEffectSetId links
 * UnitContinueStatusEffect to UnitExpireStatusEffect, so expire removes only the most recent
 * continue effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug.Equipment;
using BattleStage.Scripts.Domain.AnimationBuilder;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Common;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.Utils;
using UI.Scripts.Parts;
using UniRx;
using UnityEngine;
using PositionType = BattleStage.Scripts.Avatar.PositionType;

namespace BattleStage.Scripts.Debug
{
    public class DebugUnitAction : MonoBehaviour
    {
        [HideInInspector]
        public InWaveScheduler WaveScheduler = null;
        [HideInInspector]
        public MemberIndexSpec DebugTargetUnitIndex = MemberIndexSpec.ENEMY_UNIT_1;
        [HideInInspector]
        public MemberIndexSpec DebugActionUnitIndex;
        [HideInInspector]
        public HitType HitType;
        [HideInInspector]
        public PositionType ViewPosition;
        [SerializeField, Header("ターゲット数"), Range(1, 5)]
        private int _targetCount = 1;
        [SerializeField, Header("ヒット数")]
        private int _hitCount = 1;

        [SerializeField, Header("移動座標")]
        private RelativeFieldPosition _fieldPosition;
        [SerializeField, Header("Avatar指定の移動先を使用するかどうか")]
        private bool _useAvatarSetting = true;
        [HideInInspector]
        public string EffectResourceName = "Cef0002";

        private PartyController PlayerPartyController
        {
            get { return SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController; }
        }

        private PartyController EnemyPartyController
        {
            get { return SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController; }
        }

        private GameObject _debugActionUnit;
        private GameObject _targetUnit;

        private SkillSlotIndex _slotIndex;
        private ISkillMaster _selectSkill;
        /// <summary>
        /// Assigned only by UnitContinueStatusEffect and read by UnitExpireStatusEffect. It stays
        /// null until a continue effect has been added.
        /// </summary>
        private EffectSetInstanceID _currentEffectSetId;
        private BattleUnitStatus _unitStatus;
        private DebugScenes _debugScenes;

        /// <summary>
        /// Walks the opposing party of the acting unit and keeps units whose Exists is true,
        /// stopping once _targetCount are collected. For example, with a count of 3 and slot 0
        /// empty, it returns slots 1 to 3. It returns fewer units when not enough exist.
        /// </summary>
        private List<BattleUnit> TargetableUnits
        {
            get
            {
                List<BattleUnit> targets = new List<BattleUnit>();
                BattleUnit actionUnit = _debugActionUnit.GetComponent<BattleUnit>();
                // An enemy actor targets the player party and a player actor targets the enemy
                // party.
                PartyController partyController = actionUnit.IsEnemy ? PlayerPartyController : EnemyPartyController;
                foreach (BattleUnit unit in partyController.AllBattleUnits)
                {
                    if (unit.Exists)
                    {
                        targets.Add(unit);
                    }

                    if (targets.Count == _targetCount)
                    {
                        break;
                    }
                }

                return targets;
            }
        }

        void Start()
        {
        }

        /// <summary>
        /// HierarchyのBattleに入っているGameObjectを変更する
        /// </summary>
        private void ChangeTargetGameObject()
        {
            int index = (int)DebugActionUnitIndex;
            PartyController partyController = PlayerPartyController;
            // Indices 6 and above belong to the enemy party and are rebased to 0–5 within it.
            if (index >= 6)
            {
                index -= 6;
                partyController = EnemyPartyController;
            }

            // The actor is replaced only when the party has a unit at that slot. Otherwise the
            // previously selected actor is kept.
            if (partyController.GetBattleUnits().Count() > index)
            {
                _debugActionUnit = partyController.GetBattleUnit(index).gameObject;
            }

            // This must run after the actor is set, because GetTargetGameObject reads the actor's
            // IsEnemy.
            _targetUnit = GetTargetGameObject(_fieldPosition);
        }
        
        /// <summary>
        /// ターゲットのゲームオブジェクトを探索
        /// </summary>
        /// <param name="relativeFieldPosition"></param>
        /// <returns></returns>
        private GameObject GetTargetGameObject(RelativeFieldPosition relativeFieldPosition)
        {
            BattleUnit actionUnit = _debugActionUnit.GetComponent<BattleUnit>();
            GameObject targetUnit;
            // Only the target index decides which party is searched for a unit target. The
            // field-position cases ignore it.
            bool isEnemy = (int)(DebugTargetUnitIndex) >= 6;

            //ターゲットのパーティコントローラー取得
            PartyController party = isEnemy ? EnemyPartyController : PlayerPartyController;
            switch (relativeFieldPosition)
            {
                case RelativeFieldPosition.Ally_Front:
                case RelativeFieldPosition.Enemy_Front:
                case RelativeFieldPosition.Field_Center:
                case RelativeFieldPosition.Ally_Center:
                case RelativeFieldPosition.Enemy_Center:
                    // Field targets are resolved relative to the actor's side, so Ally and Enemy
                    // positions flip when the actor is an enemy.
                    targetUnit = BackGroundViewModel.Instance.GetFieldTarget(relativeFieldPosition, actionUnit.IsEnemy);
                    break;
                default:
                    // The mod 6 gives the slot within the selected party, matching the split used
                    // for the actor index.
                    int index = (int)DebugTargetUnitIndex % 6;
                    targetUnit = party.AllBattleUnits[index].gameObject;
                    break;
            }

            return targetUnit;
        }

        /// <summary>
        /// Battle前の処理
        /// </summary>
        public void WavePrologue()
        {
            // Removes the active-skill button group so the debug scene starts without battle UI.
            DestroyObject(GameObject.Find("BattleActiveSkillButtonGroup(Clone)"));
            var backGroundNode = GameObject.Find("BackgroundNode");
            foreach (Transform child in backGroundNode.transform)
            {
                Destroy(child.gameObject);
            }

            // Destroy only takes effect at the end of the frame. Detaching the children empties
            // BackgroundNode immediately, before StartInitialize rebuilds it.
            backGroundNode.transform.DetachChildren();
            _debugScenes.StartInitialize();
        }

        /// <summary>
        /// ずっとステートそのままで待たせておく
        /// </summary>
        public void UnitWait()
        {
            ChangeTargetGameObject();
            var avator = _debugActionUnit.GetComponent<BattleUnit>().Avater;
            // Restarts the waiting motion on the actor and then checks the animation nodes that
            // are now current.
            avator.WaitingMotion.PlayWaitMotion();

            DebugAnimationChecker.NodeCheck(avator.CurrentAnimationRoot);
        }

        /// <summary>
        /// 復活可能&死亡状態にする
        /// </summary>
        public void UnitDead()
        {
            ChangeTargetGameObject();
            var target = _debugActionUnit.GetComponent<BattleUnit>();
            // After the death animation, opacity is set back to 1 so the dead unit stays visible.
            target.Avater.PlayDeathAnimationAsObservable(null)
                .Subscribe(_ => target.Avater.Opacity.Value = 1);
        }

        /// <summary>
        /// 恒常表示エフェクトの表示を付与しアニメーションを流します
        /// </summary>
        public void UnitAddOrActivateStatusEffect()
        {
            ChangeTargetGameObject();
            var target = _targetUnit.GetComponent<BattleUnit>();
            // An Add effect is displayed once on the target. Unlike the continue effect, it is not
            // registered with WaitingMotion.
            var setting = new ActivateEffectSetting();
            setting.ActivateTiming = AttackAnimationTiming.AfterAction;
            setting.EffectResource = EffectResourceName;
            setting.EffectViewType = EffectViewType.Add;
            var effect = setting.LoadPrefab();
            // If the prefab fails to load, an error is shown on the target and nothing is
            // displayed.
            if (effect == null)
            {
                ResourceError.Show(target.Avater, setting.EffectResource + "が読み込めませんでした");
                return;
            }

            SingletonMonoBehaviour<BattleController>.Instance.EffectLayerController.DisplayCommonEffect(target.Avater,
                effect.gameObject, effect.PositionType, effect.IsFront);
        }

        /// <summary>
        /// 継続表示エフェクトの表示を付与します
        /// </summary>
        public void UnitContinueStatusEffect()
        {
            ChangeTargetGameObject();
            var target = _targetUnit.GetComponent<BattleUnit>();
            // A fresh id is created on every call and overwrites the previous one, so only the
            // latest continue effect can later be removed by UnitExpireStatusEffect.
            _currentEffectSetId = EffectSetInstanceID.New();
            var setting = new ActivateEffectSetting();
            setting.ActivateTiming = AttackAnimationTiming.AfterAction;
            setting.EffectResource = EffectResourceName;
            setting.EffectViewType = EffectViewType.Continue;
            var effect = setting.LoadPrefab();
            if (effect == null)
            {
                ResourceError.Show(target.Avater, setting.EffectResource + "が読み込めませんでした");
                return;
            }

            // Registering the setting under the id keeps the effect attached to the waiting
            // motion. PlayWaitMotion then restarts the motion with it.
            target.Avater.WaitingMotion.AddExtraSetting(_currentEffectSetId, setting);
            SingletonMonoBehaviour<BattleController>.Instance.EffectLayerController.DisplayCommonEffect(target.Avater,
                effect.gameObject, effect.PositionType, effect.IsFront);
            target.Avater.WaitingMotion.PlayWaitMotion();
        }

        /// <summary>
        /// 継続表示エフェクトを消し期限切れエフェクトを表示します
        /// </summary>
        public void UnitExpireStatusEffect()
        {
            ChangeTargetGameObject();
            var target = _targetUnit.GetComponent<BattleUnit>();
            var setting = new ActivateEffectSetting();
            setting.ActivateTiming = AttackAnimationTiming.AfterAction;
            setting.EffectResource = EffectResourceName;
            setting.EffectViewType = EffectViewType.Expire;
            var effect = setting.LoadPrefab();
            if (effect == null)
            {
                ResourceError.Show(target.Avater, setting.EffectResource + "が読み込めませんでした");
                return;
            }

            // Removes the continue effect only if UnitContinueStatusEffect has run. The expire
            // effect is displayed either way.
            if (_currentEffectSetId != null)
            {
                target.Avater.WaitingMotion.RemoveEffect(_currentEffectSetId);
            }

            SingletonMonoBehaviour<BattleController>.Instance.EffectLayerController.DisplayCommonEffect(target.Avater,
                effect.gameObject, effect.PositionType, effect.IsFront);
            target.Avater.WaitingMotion.PlayWaitMotion();
        }

        /// <summary>
        /// 被ダメアニメーションを流して待機に戻すだけ
        /// </summary>
        public void UnitDamage()
        {
            ChangeTargetGameObject();
            var avator = _debugActionUnit.GetComponent<BattleUnit>().Avater;
            // Plays the damage motion and then the waiting motion in sequence.
            // DebugAnimationChecker.AnimationEnd runs on each value the concatenated sequence
            // emits.
            var seq = Observable.Concat(new List<IObservable<UniRx.Unit>>
                {
                    avator.PlayAsObservable(AvatarAnimationType.damage, false),
                    avator.WaitingMotion.PlayWaitMotionAsObservable()
                })
                .Subscribe(_ => { DebugAnimationChecker.AnimationEnd(); });

            DebugAnimationChecker.NodeCheck(avator.CurrentAnimationRoot);
        }

        /// <summary>
        /// 勝利モーションを流してそのままにしておく
        /// </summary>
        public void UnitWin()
        {
            ChangeTargetGameObject();
            var avator = _debugActionUnit.GetComponent<BattleUnit>().Avater;
            // The win motion is played once and the avatar is not returned to the waiting motion.
            avator.Play(AvatarAnimationType.win, false);
        }

        #region 通常攻撃

        /// <summary>
        /// 通常攻撃からの
        /// </summary>
        public void UnitAttack()
        {
            // The basic attack uses the Basic slot, Skill1 is used by UnitSkill, and Skill2 by
            // UnitSpecialSkill. The slot index also selects the effect sets and the cut-in
            // setting.
            _slotIndex = SkillSlotIndex.Basic;
            ChangeTargetGameObject();
            AnimationRequestData req = MakeRequestData(_slotIndex, _targetUnit, HitType, _hitCount);
            BuildAndPlayAnimation(req);
        }

        #endregion


        #region スキル発動

        /// <summary>
        /// スキル発動
        /// </summary>
        public void UnitSkill()
        {
            _slotIndex = SkillSlotIndex.Skill1;
            ChangeTargetGameObject();
            AnimationRequestData req = MakeRequestData(_slotIndex, _targetUnit, HitType, _hitCount);
            BuildAndPlayAnimation(req);
        }

        #endregion

        #region 必殺技発動

        /// <summary>
        /// 必殺技発動
        /// </summary>
        public void UnitSpecialSkill()
        {
            _slotIndex = SkillSlotIndex.Skill2;
            ChangeTargetGameObject();
            AnimationRequestData req = MakeRequestData(_slotIndex, _targetUnit, HitType, _hitCount);
            BuildAndPlayAnimation(req);
        }

        #endregion

        /// <summary>
        /// リクエストデータからアニメーションの再生を行うメソッド
        /// </summary>
        /// <param name="req">再生したいアニメーション</param>
        private void BuildAndPlayAnimation(AnimationRequestData req)
        {
            var builder = new AnimationBuilder();
            var animation = builder.Build(req);
            // The subscription is made before Play so completion is not missed. Only the
            // completion callback does work.
            animation.Progress.Subscribe(
                unit =>
                {
                },
                () =>
                {
                    DebugAnimationChecker.AnimationEnd();

                    // If the scheduler's action controller is mid-action, it is reset. Otherwise
                    // the target roles and sorting layers set during the attack are cleared by
                    // ResetBattleUnitParams.
                    if (WaveScheduler.BattleAvatarActionController.IsAction)
                    {
                        // アクションコントローラーをリセットする
                        WaveScheduler.BattleAvatarActionController.Reset();
                    }
                    else
                    {
                        ResetBattleUnitParams();
                    }
                });

            animation.Play();
        }

        /// <summary>
        /// ターゲットリクエストの作成
        /// </summary>
        /// <param name="actionUnit"></param>
        /// <param name="skillResults"></param>
        /// <param name="slotIndex"></param>
        /// <returns></returns>
        private AnimationRequestData MakeTargetRequestData(BattleUnit actionUnit, List<SkillEffectResultData> skillResults,
            SkillSlotIndex slotIndex)
        {
            BattleUnit battleTargetUnit = _targetUnit.transform.GetComponent<BattleUnit>();
            // A field-position target has no BattleUnit, so its transform position is used. A unit
            // target uses its Move_Stopper point.
            Vector3 targetPosition = battleTargetUnit == null
                ? _targetUnit.transform.position
                : battleTargetUnit.Avater.GetEffectViewTypePosition(PositionType.Move_Stopper).position;
            // Collects each unit hit by any result once, even when several effect sets name the
            // same unit.
            var targetUnits = skillResults.SelectMany(x => x.TargetUnits).Distinct().ToList();
            var targetData = new AnimationEffectTargetData(actionUnit,
                targetUnits,
                null,
                _useAvatarSetting ? default(Vector3) : targetPosition);

            var actionData = new AnimationActionData(false);
            // With a single unit target, only that unit becomes the main target. Otherwise every
            // unit from the results does, which covers both multi-target and field-position
            // requests.
            IEnumerable<CharacterUnit> targetCharas =
                _targetCount == 1 && battleTargetUnit != null
                    ? new List<CharacterUnit> { battleTargetUnit.Character }
                    : targetUnits.Select(x => x.Character);
            SetSkillTarget(targetCharas);
            var skillActionData = new AnimationSkillActionData(null, slotIndex, skillResults, 0, PhaseTask.PhaseTaskType.SKILL);

            //オプション処理
            bool useCutIn = actionUnit.Avater.GetActiveSkillByIndex((int)slotIndex).UseCutIn;
            var cutinData =
                new AnimationCutinData(useCutIn, _selectSkill.Name, _selectSkill.Element, actionUnit.UnitID);
            // The same kind of snapshot is supplied for all five timings.
            var extraSnapshotDic = new Dictionary<AttackAnimationTiming, ModelsSnapshot>
            {
                {
                    AttackAnimationTiming.BeginTurn,
                    ModelsSnapshot.Create(false, true, null, null) 
                },
                {
                    AttackAnimationTiming.AfterAction,
                    ModelsSnapshot.Create(false, true, null, null)
                },
                {
                    AttackAnimationTiming.BeforeExtraStateEffect,
                    ModelsSnapshot.Create(false, true, null, null)
                },
                {
                    AttackAnimationTiming.AfterExtraStateEffect,
                    ModelsSnapshot.Create(false, true, null, null)
                },
                {
                    AttackAnimationTiming.BeforeEndTurn,
                    ModelsSnapshot.Create(false, true, null, null)
                },
            };

            var requestData = new AnimationRequestData(targetData, actionData, cutinData, skillActionData,
                extraSnapshotDic);
            return requestData;
        }

        /// <summary>
        /// TurnSituationにスキルのメインターゲットを設定する
        /// </summary>
        /// <param name="targets"></param>
        private void SetSkillTarget(IEnumerable<CharacterUnit> targets)
        {
            TurnSituation situation = TurnSituation.Current;
            // A missing turn, or one already past MainTurnAction, is replaced by starting the next
            // turn. Main targets are only set on a turn at exactly MainTurnAction.
            if (situation == null || situation.Phase > BattlePhase.MainTurnAction)
            {
                ModelRoot.Director.NextTurn();
                situation = TurnSituation.Current;
            }

            // Steps the phase forward one at a time until it reaches MainTurnAction, so no phase
            // is skipped.
            while (situation.Phase < BattlePhase.MainTurnAction)
            {
                situation.ProceedPhase();
            }

            // Main targets are written only after the loop has left the turn exactly at
            // MainTurnAction.
            situation.CurrentSkillSitutation.MainTargets = targets;
        }

        /// <summary>
        /// 敵視点でのリクエストデータ作成
        /// </summary>
        /// <returns>The target request data.</returns>
        /// <param name="actionUnit">Action unit.</param>
        /// <param name="skillResults">Skill results.</param>
        /// <param name="type">Type.</param>
        /// <param name="hitType">Hit type.</param>
        private AnimationRequestData AllTargetRequestData(BattleUnit actionUnit,
            List<SkillEffectResultData> skillResults,
            SkillSlotIndex type, HitType hitType)
        {
            //エネミーターゲットをしていない状態
            if (_targetUnit.GetComponent<BattleUnit>() == null)
            {
                // A field-position target gets no results from MakeRequestData. Here one result
                // per effect set is built covering all TargetableUnits, without repeating for the
                // hit count.
                var skillEffects = MakeAllSkillEffect(actionUnit, TargetableUnits, type);
                foreach (var skill in skillEffects)
                {
                    skillResults.Add(new SkillEffectResultData(skill, hitType));
                }

                return MakeTargetRequestData(actionUnit,
                    skillResults, type);
            }
            else
            {
                // For a unit target, the results already built per target are passed through
                // unchanged.
                return MakeTargetRequestData(actionUnit, skillResults, type);
            }

        }

        /// <summary>
        /// リクエストの作成
        /// </summary>
        /// <returns>The animation request data.</returns>
        /// <param name="skillIndex">Skill index.</param>
        /// <param name="unit">Unit.</param>
        /// <param name="hitType">Hit type.</param>
        /// <param name="hitCount">hit count</param>
        private AnimationRequestData MakeRequestData(SkillSlotIndex skillIndex,
            GameObject unit, HitType hitType, int hitCount)
        {
            BattleUnit actionUnit = _debugActionUnit.GetComponent<BattleUnit>();
            // Caches the skill in the selected slot. It is used later for the cut-in data and as
            // the fallback in GetSkillEffectSetByIndex.
            _selectSkill = actionUnit.Character.CharacterSkills.GetSkillSlotToArray()[(int)skillIndex].Skill;
            List<SkillEffectResultData> skillResults = new List<SkillEffectResultData>();
            // A field position carries no BattleUnit. Its effects are built once in
            // AllTargetRequestData, so no per-target results are made here.
            var targets = unit.GetComponent<BattleUnit>() == null
                ? new List<BattleUnit>()
                : _targetCount == 1
                ? new List<BattleUnit> { unit.GetComponent<BattleUnit>() }
                : TargetableUnits;
            // Each target adds one result per effect set of the skill. For example, 3 targets and
            // 2 effect sets give 6 results, all with the same hit type.
            foreach (var target in targets)
            {
                var skillEffects = MakeAllSkillEffect(actionUnit, target, skillIndex, hitCount);
                foreach (var skill in skillEffects)
                {
                    skillResults.Add(new SkillEffectResultData(skill, hitType));
                }
            }

            return AllTargetRequestData(actionUnit, skillResults, skillIndex, hitType);
        }

        /// <summary>
        /// 攻撃視点でのリクエストデータ作成
        /// </summary>
        /// <returns>The all skill effect.</returns>
        /// <param name="attack">Attack.</param>
        /// <param name="target">Target.</param>
        /// <param name="skillIndex">Skill index.</param>
        private IEnumerable<SkillProcessData> MakeAllSkillEffect(BattleUnit attack, BattleUnit target,
            SkillSlotIndex skillIndex, int hitCount)
        {
            // Marks the attacker and the target roles. ResetBattleUnitParams clears them after the
            // animation unless the action controller is reset instead.
            attack.BattleActionTargetType = BattleActionTargetType.Operator;
            target.BattleActionTargetType = BattleActionTargetType.Target;

            var effectSteps = GetSkillEffectSetByIndex(attack.Character, skillIndex);
            // The Select is lazy, so the skill data is only created when the caller enumerates the
            // result.
            return effectSteps.Select(x =>
            {
                var characterUnit = attack.Character;
                var skillData =
                    SkillProcessData.CreateNew(characterUnit.MasterData.Element, x, characterUnit);
                skillData.TargetUnits = new List<CharacterUnit> { target.Character };
                // The effect value is set once per hit. With a hit count of 3,
                // SetEffectValueForAllTargets is called three times with the attacker's Attack,
                // and with 0 it is never called.
                for (int i = 0; i < hitCount; i++)
                {
                    skillData.SetEffectValueForAllTargets(characterUnit.Status.Attack);
                }

                return skillData;
            });
        }

        /// <summary>
        /// 攻撃視点でのリクエストデータ作成
        /// </summary>
        /// <returns>The all skill effect.</returns>
        /// <param name="attack">Attack.</param>
        /// <param name="targetUnits">Target units.</param>
        /// <param name="skillIndex">Skill index.</param>
        private IEnumerable<SkillProcessData> MakeAllSkillEffect(BattleUnit attack, List<BattleUnit> targetUnits,
            SkillSlotIndex skillIndex)
        {
            attack.BattleActionTargetType = BattleActionTargetType.Operator;
            targetUnits.ForEach(x => x.BattleActionTargetType = BattleActionTargetType.Target);

            var effectSteps = GetSkillEffectSetByIndex(attack.Character, skillIndex);
            var element = attack.Character.MasterData.Element;
            return effectSteps.Select(x =>
            {
                var characterUnit = attack.Character;
                var skillData =
                    SkillProcessData.CreateNew(element, x, characterUnit);
                // All units share one result, with the effect value set once rather than per hit.
                skillData.TargetUnits = targetUnits.Select(y => y.Character);
                skillData.SetEffectValueForAllTargets(characterUnit.Status.Attack);
                return skillData;
            });
        }

        /// <summary>
        /// スロットIndexに応じて効果配列を分けなきゃいかんので作成
        /// </summary>
        /// <param name="characterUnit"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private IEnumerable<ISkillEffectSet> GetSkillEffectSetByIndex(CharacterUnit characterUnit, SkillSlotIndex index)
        {
            // Basic, Skill1 and Skill2 map to fixed skill slots. Any other index falls back to
            // _selectSkill, so MakeRequestData must have set it first.
            switch (index)
            {
                case SkillSlotIndex.Basic:
                    return characterUnit.CharacterSkills.BasicSkill.Skill.EffectSets;
                case SkillSlotIndex.Skill1:
                    return characterUnit.CharacterSkills.ActiveSkill1.Skill.EffectSets;
                case SkillSlotIndex.Skill2:
                    return characterUnit.CharacterSkills.ActiveSkill2.Skill.EffectSets;
                default:
                    return _selectSkill.EffectSets;
            }
        }

        /// <summary>
        /// スキルエフェクトを初期化させる
        /// </summary>
        private void ResetBattleUnitParams()
        {
            // Restores every unit of both parties to no action role and the "Avatar" sorting layer
            // after an attack has changed them.
            var playerUnits = PlayerPartyController.GetBattleUnits();
            var enemyUnits = EnemyPartyController.GetBattleUnits();
            var battleUnits = playerUnits.Concat(enemyUnits).ToList();
            battleUnits.ForEach(unit =>
            {
                unit.BattleActionTargetType = BattleActionTargetType.None;
                unit.SortingLayer = "Avatar";
            });
        }
    }
}
