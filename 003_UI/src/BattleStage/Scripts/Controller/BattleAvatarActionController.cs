/*
 * Turns keyframe events raised by battle avatar animations into stage-wide effects: unit fades,
 * background swaps, colour filter, chromatic aberration, invert, BGM volume fades, insert moves
 * and motion speed changes. SetAction subscribes one handler per event key on a unit's avatar.
 * Most handlers gather the units of both parties, filter them with a predicate looked up by the
 * action's target type, move the matches to effect sorting layers and then drive the screen effect
 * controller. Every handler sets IsAction, and only Reset clears it while restoring layers,
 * transforms, opacity, target flags, camera effects and BGM volume. Dispose ends all SetAction
 * subscriptions at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Avatar.AnimationAction;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BackGround;
using BattleStage.Scripts.Domain.Common;
using BattleStage.Scripts.Effect;
using BattleStage.Scripts.View;
using Program.Scripts.Extensions;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Controller
{
    public class BattleAvatarActionController : IDisposable
    {
        /// <summary>
        /// Reset passes these to PlayColorFilterEffect, so the colour filter goes to zero over zero
        /// frames.
        /// </summary>
        private const int RESET_EFFECT_FRAME_COUNT = 0;
        private const float RESET_VALUE = 0.0f;

        private readonly BattleAvatarScreenEffectController _battleAvatarScreenEffectController;
        /// <summary>
        /// The handlers index these dictionaries with the action's target type. A type that is not
        /// a key throws KeyNotFoundException when the filtered list is built. For example, Target
        /// is a key only in the motion speed table.
        /// </summary>
        private Dictionary<AvatarActionTargetType, Func<BattleUnit, bool>> _avatarVanishConditions;
        private Dictionary<BackGroundTargetType, Func<BattleUnit, BattleUnit, bool>> _backGroundChangeConditions;
        private Dictionary<AvatarActionTargetType, Func<BattleUnit, BattleUnit, bool>> _colorFilterConditions;
        private Dictionary<AvatarInsertTargetType, Func<BattleUnit, BattleUnit, bool>> _avatarInsertActionConditions;
        private Dictionary<AvatarActionTargetType, Func<BattleUnit, bool>> _avatarChromaEffectActionConditions;
        private Dictionary<AvatarActionTargetType, Func<BattleUnit, bool>> _avatarInvertEffectActionConditions;
        private Dictionary<AvatarActionTargetType, Func<BattleUnit, bool>> _avatarMotionSpeedChangeActionConditions;

        /// <summary>
        /// Read from the BattleController singleton on every access, so the camera is never cached
        /// here.
        /// </summary>
        private Camera _effectCamera => SingletonMonoBehaviour<BattleController>.Instance.EffectCamera;
        /// <summary>
        /// Half the camera's pixel size moves a centre-based position to screen space. For a
        /// 1920x1080 camera this gives (960, 540, 18.5), and a follow position of (100, -50, 0)
        /// becomes screen point (1060, 490, 18.5). ScreenToWorldPoint uses the z value as the
        /// distance in front of the camera.
        /// </summary>
        private Vector3 _adjustOffset => new Vector3(_effectCamera.pixelWidth / 2f, _effectCamera.pixelHeight / 2f, 18.5f);

        private BattleEffectLayerController _effectLayer;
        /// <summary>
        /// The first use looks the object up by name and caches its component. Unity's overloaded
        /// null check makes a destroyed object look null, so it is searched for again.
        /// GameObject.Find only sees active objects, and if none matches, GetComponent is called on
        /// null.
        /// </summary>
        private BattleEffectLayerController EffectLayer
        {
            get
            {
                if (_effectLayer == null)
                {
                    _effectLayer = GameObject.Find("effect_all_layer").GetComponent<BattleEffectLayerController>();
                }

                return _effectLayer;
            }
        }

        /// <summary>
        /// Collects every subscription created in SetAction so that Dispose ends them together.
        /// </summary>
        private readonly CompositeDisposable _disposable = new CompositeDisposable();
        private BattleBGMController _battleBgmController;

        /// <summary>
        /// The BattleController singleton must already exist, because its BGM controller is
        /// captured once here and its other parts are read on each later call.
        /// </summary>
        public BattleAvatarActionController()
        {
            _battleAvatarScreenEffectController = new BattleAvatarScreenEffectController();
            _battleBgmController = SingletonMonoBehaviour<BattleController>.Instance.BGMController;
            //アクションの条件を初期化
            InitializeCondition();
        }

        /// <summary>
        /// Becomes true as soon as any avatar event is handled and stays true until Reset, even
        /// when an insert finds no target.
        /// </summary>
        public bool IsAction { get; private set; }


        //アクションの条件を初期化
        private void InitializeCondition()
        {
            _avatarVanishConditions = new Dictionary<AvatarActionTargetType, Func<BattleUnit, bool>>();
            // For vanish, "All" matches every unit, and "OperatorAndTarget" matches any unit whose
            // flag is not None.
            _avatarVanishConditions.Add(AvatarActionTargetType.All, unit => true);
            _avatarVanishConditions.Add(AvatarActionTargetType.Operator,
                unit => unit.BattleActionTargetType == BattleActionTargetType.Operator);
            _avatarVanishConditions.Add(AvatarActionTargetType.OperatorAndTarget,
                unit => unit.BattleActionTargetType != BattleActionTargetType.None);

            _backGroundChangeConditions = new Dictionary<BackGroundTargetType, Func<BattleUnit, BattleUnit, bool>>();
            // "All" selects the operator plus every unit outside the actor's party. The actor's
            // own allies that are not the operator count as "other" units and stay on the Avatar
            // layer.
            _backGroundChangeConditions.Add(BackGroundTargetType.All,
                (actor, unit) => unit.BattleActionTargetType == BattleActionTargetType.Operator ||
                                 !actor.MyPartyController.IsMember(unit));
            _backGroundChangeConditions.Add(BackGroundTargetType.Actor,
                (actor, unit) => unit.BattleActionTargetType == BattleActionTargetType.Operator);
            _backGroundChangeConditions.Add(BackGroundTargetType.ActorAndSubject,
                (actor, unit) => unit.BattleActionTargetType != BattleActionTargetType.None);

            _colorFilterConditions = new Dictionary<AvatarActionTargetType, Func<BattleUnit, BattleUnit, bool>>();
            _colorFilterConditions.Add(AvatarActionTargetType.All, (actor, unit) => true);
            _colorFilterConditions.Add(AvatarActionTargetType.Operator,
                (actor, unit) => unit.BattleActionTargetType == BattleActionTargetType.Operator);
            _colorFilterConditions.Add(AvatarActionTargetType.OperatorAndTarget,
                (actor, unit) => unit.BattleActionTargetType != BattleActionTargetType.None);
            // Party-based keys compare each unit with the party of the acting unit, not with the
            // player's side. An enemy actor's "PlayerParty" is therefore the enemy party.
            _colorFilterConditions.Add(AvatarActionTargetType.PlayerParty,
                (actor, unit) => actor.MyPartyController.IsMember(unit));
            _colorFilterConditions.Add(AvatarActionTargetType.EnemyParty,
                (actor, unit) => !actor.MyPartyController.IsMember(unit));

            _avatarInsertActionConditions = new Dictionary<AvatarInsertTargetType, Func<BattleUnit, BattleUnit, bool>>();
            // Insert targets are chosen only by party here; AvatarInsertAction also excludes the
            // actor and requires the Target flag.
            _avatarInsertActionConditions.Add(AvatarInsertTargetType.MyParty,
                (actor, unit) => actor.MyPartyController.IsMember(unit));
            _avatarInsertActionConditions.Add(AvatarInsertTargetType.EnemyParty,
                (actor, unit) => !actor.MyPartyController.IsMember(unit));

            _avatarChromaEffectActionConditions = new Dictionary<AvatarActionTargetType, Func<BattleUnit, bool>>();
            // "All" maps to false for chroma, so no unit changes layer. The chroma effect itself
            // still plays over the whole screen.
            _avatarChromaEffectActionConditions.Add(AvatarActionTargetType.All, unit => false);
            _avatarChromaEffectActionConditions.Add(AvatarActionTargetType.Operator,
                unit => unit.BattleActionTargetType == BattleActionTargetType.Operator);
            _avatarChromaEffectActionConditions.Add(AvatarActionTargetType.OperatorAndTarget,
                unit => unit.BattleActionTargetType != BattleActionTargetType.None);

            _avatarInvertEffectActionConditions = new Dictionary<AvatarActionTargetType, Func<BattleUnit, bool>>();
            _avatarInvertEffectActionConditions.Add(AvatarActionTargetType.All, unit => true);
            _avatarInvertEffectActionConditions.Add(AvatarActionTargetType.Operator,
                unit => unit.BattleActionTargetType == BattleActionTargetType.Operator);
            _avatarInvertEffectActionConditions.Add(AvatarActionTargetType.OperatorAndTarget,
                unit => unit.BattleActionTargetType != BattleActionTargetType.None);

            _avatarMotionSpeedChangeActionConditions = new Dictionary<AvatarActionTargetType, Func<BattleUnit, bool>>();
            _avatarMotionSpeedChangeActionConditions.Add(AvatarActionTargetType.All, unit => true);
            _avatarMotionSpeedChangeActionConditions.Add(AvatarActionTargetType.Operator,
                unit => unit.BattleActionTargetType == BattleActionTargetType.Operator);
            // Only motion speed changes can select units flagged Target without the operator.
            _avatarMotionSpeedChangeActionConditions.Add(AvatarActionTargetType.Target,
                unit => unit.BattleActionTargetType == BattleActionTargetType.Target);
            _avatarMotionSpeedChangeActionConditions.Add(AvatarActionTargetType.OperatorAndTarget,
                unit => unit.BattleActionTargetType != BattleActionTargetType.None);
        }

        /// <summary>
        /// リセット
        /// </summary>
        public void Reset()
        {
            // Restores the background, colour filter, effect layer, camera effect and BGM before
            // the units. The colour filter is played down to zero before its camera effect is
            // switched off.
            _battleAvatarScreenEffectController.ResetBackgroundAnimation();
            _battleAvatarScreenEffectController.PlayColorFilterEffect(RESET_EFFECT_FRAME_COUNT, RESET_VALUE);
            // Colour filter and "All" invert actions move the effect layer to "Avatar"; this moves
            // it back.
            EffectLayer.gameObject.SetLayer(BattleSortingLayer.ToIntLayerValue("Effect"));
            if (_battleAvatarScreenEffectController.ColorFilterCameraEffect.EnabledEffect)
            {
                _battleAvatarScreenEffectController.ColorFilterCameraEffect.EnabledEffect = false;
            }

            _battleAvatarScreenEffectController.ExitCameraEffect();
            _battleBgmController.ResetBGMVolume();
            var playerUnits = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.GetBattleUnits();
            var enemyUnits = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.GetBattleUnits();
            var allUnits = playerUnits.Concat(enemyUnits).ToList();
            allUnits.ForEach(unit =>
            {
                // Existence is re-read from the character, so units whose character is gone get
                // opacity 0 while the others get 1.
                unit.Exists = unit.Character.Exists;
                unit.transform.localPosition = Vector3.zero;
                unit.transform.localScale = Vector3.one;
                unit.Avater.Opacity.Value = unit.Exists ? 1 : 0;
                unit.BattleActionTargetType = BattleActionTargetType.None;
                unit.SortingLayer = "Avatar";
                if (unit.Exists)
                {
                    // Gauge visibility is restored only for units that still exist.
                    SingletonMonoBehaviour<BattleController>.Instance.InputController.ResetStatusGaugeVisibility(unit);
                }
            });
            // Cleared last, after every unit and screen effect is back to its resting state.
            IsAction = false;
        }

        /// <summary>
        /// アクション
        /// </summary>
        public void SetAction(BattleUnit unit)
        {
            // Each call adds eight subscriptions to the shared disposable. Calling it twice for
            // the same unit makes each of its events run twice. The background, filter, insert and
            // BGM handlers receive this unit as the actor.
            var avatar = unit.Avater;
            avatar.GetObservable<AvatarVanishAction>(AvatarAnimationKeyType.Vanish.ToStringValue())
                .Subscribe(vanishActionData => { AvatarVanishAction(vanishActionData); })
                .AddTo(_disposable);
            avatar.GetObservable<BackGroundChangeAction>(AvatarAnimationKeyType.Ground.ToStringValue())
                .Subscribe(backGroundChangeAction =>
                {
                    BackGroundChangeAction(unit, backGroundChangeAction);
                })
                .AddTo(_disposable);
            avatar.GetObservable<AvatarColorFilterAction>(AvatarAnimationKeyType.CharaFL.ToStringValue())
                .Subscribe(colorFilterAction => { ColorFilterAction(unit, colorFilterAction); })
                .AddTo(_disposable);
            avatar.GetObservable<AvatarInsertAction>(AvatarAnimationKeyType.Insert.ToStringValue())
                .Subscribe(insertAction => { AvatarInsertAction(unit, insertAction); })
                .AddTo(_disposable);
            avatar.GetObservable<AvatarChromaEffectAction>(AvatarAnimationKeyType.Chroma.ToStringValue())
                .Subscribe(chromaEffectAction => { ChromaEffectAction(chromaEffectAction); })
                .AddTo(_disposable);
            avatar.GetObservable<AvatarInvertEffectAction>(AvatarAnimationKeyType.Invert.ToStringValue())
                .Subscribe(invertEffectAction => { InvertEffectAction(invertEffectAction); })
                .AddTo(_disposable);
            avatar.GetObservable<AvatarBGMVolumeChangeAction>(AvatarAnimationKeyType.Bgmvol.ToStringValue())
                .Subscribe(bgmVolumeChangeAction => { BGMVolumeChangeAction(unit, bgmVolumeChangeAction); })
                .AddTo(_disposable);
            avatar.GetObservable<AvatarMotionSpeedChangeAction>(AvatarAnimationKeyType.Motion.ToStringValue())
                .Subscribe(motionSpeedChangeAction => { AvatarMotionSpeedChangeAction(motionSpeedChangeAction); })
                .AddTo(_disposable);
        }

        /// <summary>
        /// キャラの消滅する処理
        /// </summary>
        private void AvatarVanishAction(AvatarVanishAction action)
        {
            IsAction = true;
            var playerUnits = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.GetBattleUnits();
            var enemyUnits = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.GetBattleUnits();
            // The predicate lookup runs per element inside Where, so an unknown target type throws
            // when ToList runs.
            var units = playerUnits.Concat(enemyUnits)
                .Where(x => _avatarVanishConditions[action.TargetType](x))
                .ToList();

            units.ForEach(unit =>
            {
                // Gauge opacity jumps straight to the target value, while the avatar fades over
                // FrameCount frames.
                SingletonMonoBehaviour<BattleController>.Instance.InputController.SetStatusGaugeOpacity(unit, action.CharaOpacity);
                unit.Avater.FadeProcess(action.FrameCount, action.CharaOpacity);
            });
        }

        /// <summary>
        /// 背景変化
        /// </summary>
        private void BackGroundChangeAction(BattleUnit actor, BackGroundChangeAction action)
        {
            IsAction = true;
            // The background animation starts before any unit is sorted, whatever units the target
            // type selects.
            _battleAvatarScreenEffectController.PlayBackGroundAnimation(action.ImageName, action.FrameCount,
                action.Opacity);

            var playerUnits = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.GetBattleUnits();
            var enemyUnits = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.GetBattleUnits();
            var targetUnits = playerUnits.Concat(enemyUnits)
                .Where(x => _backGroundChangeConditions[action.TargetType](actor, x))
                .ToList();

            targetUnits.ForEach(SetUnitLayer);
            // The same predicate, negated, puts every unit in exactly one of the two groups.
            var otherUnits = playerUnits.Concat(enemyUnits)
                .Where(x => !_backGroundChangeConditions[action.TargetType](actor, x))
                .ToList();
            otherUnits.ForEach(
                unit =>
                {
                    // Gauges of units left behind the background fade against its opacity. An
                    // opacity of 0.8 gives the gauges 0.2, and 1.5 clamps to 1, giving 0.
                    SingletonMonoBehaviour<BattleController>.Instance.InputController.SetStatusGaugeOpacity(unit, 1f - Mathf.Clamp01(action.Opacity));
                    unit.SortingLayer = "Avatar";
                });
        }

        /// <summary>
        /// カラーフィルター
        /// </summary>
        private void ColorFilterAction(BattleUnit actor, AvatarColorFilterAction action)
        {
            IsAction = true;
            var playerUnits = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.GetBattleUnits();
            var enemyUnits = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.GetBattleUnits();
            var units = playerUnits.Concat(enemyUnits)
                .Where(x => _colorFilterConditions[action.TargetType](actor, x))
                .ToList();

            units.ForEach(SetUnitLayer);
            // While the filter is active the effect layer object sits on the "Avatar" layer; Reset
            // returns it to "Effect".
            EffectLayer.gameObject.SetLayer(BattleSortingLayer.ToIntLayerValue("Avatar"));
            // The camera effect is enabled and the resource loaded by ID before the filter is
            // played.
            _battleAvatarScreenEffectController.ColorFilterCameraEffect.EnabledEffect = true;
            _battleAvatarScreenEffectController.LoadColorFilterResource(action.ResourceID);
            _battleAvatarScreenEffectController.PlayColorFilterEffect(action.FrameCount, action.Opacity);
        }

        /// <summary>
        /// 差し込み挙動
        /// </summary>
        private void AvatarInsertAction(BattleUnit actor, AvatarInsertAction action)
        {
            IsAction = true;
            var playerUnits = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.GetBattleUnits();
            var enemyUnits = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.GetBattleUnits();
            // Candidates keep the concatenated order of player units, then enemy units. They
            // exclude the actor, must pass the party predicate and must be flagged Target.
            var units = playerUnits.Concat(enemyUnits)
                .Where(x => x.UnitID.Value != actor.UnitID.Value)
                .Where(x => _avatarInsertActionConditions[action.AvatarInsertTargetType](actor, x))
                .Where(x => x.BattleActionTargetType == BattleActionTargetType.Target)
                .ToList();

            // Formation counts from 1: Formation 1 picks the first candidate and 3 picks the
            // third. Skip treats a negative count as zero, so Formation 0 or less also picks the
            // first. Too few candidates yields null, and the action stops.
            var targetUnit = units.Skip(action.Formation - 1).FirstOrDefault();
            if (targetUnit == null)
            {
                return;
            }

            InsertAction(actor, targetUnit, action);
        }

        private void InsertAction(BattleUnit actor, BattleUnit unit, AvatarInsertAction action)
        {
            IsAction = true;

            // The animation type "none" puts the target back to its normal layer, position, scale
            // and full opacity instead of moving it.
            if (action.AnimationType == AvatarAnimationType.none)
            {
                ResetInsertTarget(unit);
            }
            else
            {
                unit.SortingLayer = "InsertTarget";
                // Damage animations play once; every other type loops.
                bool loop = !(action.AnimationType == AvatarAnimationType.damage);
                // These subscriptions are tied to the unit's GameObject, so they end when it is
                // destroyed, not when this controller is disposed.
                unit.Avater.PlayAsObservable(action.AnimationType, loop)
                    .Subscribe()
                    .AddTo(unit);
                //差し込み対象を移動させる
                InsertActionMoveAsObservable(unit, action)
                    .Subscribe(_ => { unit.SortingLayer = "Avatar"; })
                    .AddTo(unit);
            }
        }

        /// <summary>
        /// 差し込み対象の位置、サイズ、表示をリセット
        /// </summary>
        private void ResetInsertTarget(BattleUnit unit)
        {
            unit.SortingLayer = "Avatar";
            unit.transform.localPosition = Vector3.zero;
            unit.transform.localScale = Vector3.one;
            unit.Avater.Opacity.Value = 1;
        }

        // 差し込みのための動き
        private IObservable<Unit> InsertActionMoveAsObservable(BattleUnit targetUnit, AvatarInsertAction action)
        {
            // The coroutine starts only when the returned observable is subscribed and completes
            // when it ends.
            return Observable.FromCoroutine(() => InsertActionMove(targetUnit, action));
        }

        private IEnumerator InsertActionMove(BattleUnit targetUnit, AvatarInsertAction action)
        {
            // Runs for ShowFlame frames, copying the follow object's placement each frame through
            // the effect camera.
            yield return BattleHelper.PlayFramePerformance(action.ShowFlame, t =>
            {
                var position = action.FollowObject.transform.localPosition + _adjustOffset;
                targetUnit.transform.position = _effectCamera.ScreenToWorldPoint(position);
                // Scale is copied directly, so the target matches the follow object's size rather
                // than keeping its own.
                targetUnit.transform.localScale = action.FollowObject.transform.localScale;
                //追従オブジェクトの表示に合わせない。
                targetUnit.Avater.Opacity.Value = Mathf.Lerp(targetUnit.Avater.Opacity.Value, action.TargetOpacity, t);
            });
        }

        /// <summary>
        /// 色収差エフェクト
        /// </summary>
        private void ChromaEffectAction(AvatarChromaEffectAction action)
        {
            IsAction = true;
            var playerUnits = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.GetBattleUnits();
            var enemyUnits = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.GetBattleUnits();
            var units = playerUnits.Concat(enemyUnits)
                .Where(x => _avatarChromaEffectActionConditions[action.TargetType](x))
                .ToList();

            // Selected units go to effect layers. The effect strength comes only from FrameCount
            // and Power.
            units.ForEach(SetUnitLayer);
            //色収差エフェクトは各キャラの動きではなく、画面全体の動きになる
            _battleAvatarScreenEffectController.PlayChromaEffect(action.FrameCount, action.Power);
        }

        /// <summary>
        /// 反転エフェクト
        /// </summary>
        private void InvertEffectAction(AvatarInvertEffectAction action)
        {
            IsAction = true;
            var playerUnits = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.GetBattleUnits();
            var enemyUnits = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.GetBattleUnits();
            var units = playerUnits.Concat(enemyUnits)
                .Where(x => _avatarInvertEffectActionConditions[action.TargetType](x))
                .ToList();

            units.ForEach(SetUnitLayer);
            // Only an "All" invert moves the effect layer object; narrower targets leave it on its
            // current layer.
            if (action.TargetType == AvatarActionTargetType.All)
            {
                EffectLayer.gameObject.SetLayer(BattleSortingLayer.ToIntLayerValue("Avatar"));
            }

            _battleAvatarScreenEffectController.PlayInvertEffet(action.FrameCount, action.BlendValue);
        }

        /// <summary>
        /// BGM音量変更
        /// </summary>
        private void BGMVolumeChangeAction(BattleUnit unit, AvatarBGMVolumeChangeAction action)
        {
            IsAction = true;
            // The fade is keyed only by frames and volume; the unit argument is not read. Reset
            // restores the volume through ResetBGMVolume.
            _battleBgmController.FadeVolumeByEventKey(action.FrameCount, action.Volume);
        }

        /// <summary>
        /// アニメーションスピード変更
        /// </summary>
        private void AvatarMotionSpeedChangeAction(AvatarMotionSpeedChangeAction action)
        {
            IsAction = true;
            var playerUnits = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.GetBattleUnits();
            var enemyUnits = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.GetBattleUnits();
            var units = playerUnits.Concat(enemyUnits)
                .Where(x => _avatarMotionSpeedChangeActionConditions[action.TargetType](x))
                .ToList();

            units.ForEach(unit =>
            {
                // Each selected unit changes speed over FrameCount frames. The subscription is
                // tied to the unit's GameObject, and nothing here restores the speed.
                unit.Avater.ChangeAnimationSpeed(action.FrameCount, action.MotionSpeed)
                    .Subscribe()
                    .AddTo(unit);
            });
        }

        /// <summary>
        /// The operator draws on "EffectOperator" and every other selected unit on "Effect". Reset
        /// and finished insert moves set units back to "Avatar".
        /// </summary>
        private static void SetUnitLayer(BattleUnit unit)
        {
            if (unit.BattleActionTargetType == BattleActionTargetType.Operator)
            {
                unit.SortingLayer = "EffectOperator";
            }
            else
            {
                unit.SortingLayer = "Effect";
            }
        }

        public void Dispose()
        {
            // Ends the avatar event subscriptions before disposing the screen effect controller.
            // Unit layers, positions and effects are restored only by Reset.
            _disposable.Dispose();
            _battleAvatarScreenEffectController.Dispose();
        }
    }
}
