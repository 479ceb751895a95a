/*
 * Base class for battle skill animations: a subclass assembles its sequence in Build, and Play
 * subscribes to it and relays each value and the completion to Progress. The protected helpers
 * produce observables for target reactions, snapshot updates, drop-item headers, extra-state
 * effects and leftover hit numbers, which a subclass chains in its own order. Hit entries carry a
 * Consumed flag. PlayEffectReactionByExtraState sets it on every hit it shows, and the leftover
 * steps only pick up hits still unconsumed, so the chaining order decides which step shows which
 * hit. Most steps act on the BattleController.Instance singleton and its views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.AnimationBuilder.Tasks;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Effect.ExtraState;
using BattleStage.Scripts.Utils;
using BattleStage.Scripts.View;
using BattleStage.Scripts.View.VisualTask;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    // The namespace Domain.BattleUnit hides the BattleUnit component class here.
    using BattleUnit = BattleStage.Scripts.Controller.BattleUnit;
    /// <summary>
    /// Instances keep state between steps: the Progress subject and the leftover-hit map that
    /// GetRemainingHitDataAnimation fills for GetAdditionalHitDataAnimation.
    /// </summary>
    public abstract class AnimationBase : IAnimation
    {
        /// <summary>
        /// Prefix joined to each effect key to form the avatar animation event name that must fire
        /// before that effect is shown on the target.
        /// </summary>
        private const string Effect_Key = "Effect_";
        /// <summary>
        /// Written only when GetRemainingHitDataAnimation is subscribed and read by
        /// GetAdditionalHitDataAnimation. Until then it is null, and the additional step only emits
        /// one value and completes.
        /// </summary>
        private Dictionary<UnitID, List<ConsumableHitDataList>> _additionalHitDataMap;

        /// <summary>
        /// Subclasses return their whole sequence here. Play subscribes to it once, and it is
        /// called anew on each Play.
        /// </summary>
        protected abstract IObservable<Unit> Build();

        public AnimationBase(AnimationRequestData req)
        {
            RequestData = req;
            // Each instance gets its own subject. It only receives values from the Build stream,
            // never from ParallelPlay streams.
            Progress = new Subject<Unit>();
        }

        public AnimationRequestData RequestData { get; set; }

        public Subject<Unit> Progress { get; protected set; }

        /// <summary>
        /// The three Create overloads build a fresh task object on each call and hand it this
        /// instance's RequestData, plus the extra argument or skill result where the overload takes
        /// one.
        /// </summary>
        protected IObservable<Unit> Create<T>() where T : ITemporalTask, new()
        {
            return new T().Create(RequestData);
        }

        protected IObservable<Unit> Create<T, U>(U argument) where T : ITemporalTask<U>, new()
        {
            return new T().Create(RequestData, argument);
        }

        protected IObservable<Unit> Create<T>(SkillEffectResultData skillEffectData) where T : ITemporalSkillEffectTask, new()
        {
            return new T().Create(RequestData, skillEffectData);
        }

        /// <summary>
        /// The lookup runs at subscription, not when this method is called, so the snapshot
        /// dictionary may still be filled in before the step runs. A missing timing makes the step
        /// a no-op that still emits and completes.
        /// </summary>
        protected IObservable<Unit> GetApplySnapshotTask(AttackAnimationTiming timing)
        {
            #region 行動予測更新

            return Observable.Return(Unit.Default)
                .Do(_ =>
                {
                    Debug.LogFormat("Timeline updating at {0}.", timing.ToString());

                    ModelsSnapshot modelsSnapshot;

                    if (!RequestData.SnapshotDictionary.TryGetValue(timing, out modelsSnapshot)) return;

                    // The gauge observable is subscribed here and not awaited, so the timeline
                    // update below does not wait for the gauge animation.
                    BattleController.Instance.InputController.UpdateOracleAssistButtonGauge(modelsSnapshot.OAGauge).Subscribe();

                    if (!modelsSnapshot.TimelineEvents.IsNullOrEmpty())
                    {
                        // Snapshot timeline events are cast one by one to BattleTimelineData
                        // before the view model applies them as a list.
                        var battleTimelineDataList = modelsSnapshot.TimelineEvents.Select(x => (BattleTimelineData) x).ToList();
                        BattleController.Instance.BattleTimelineViewModel.ApplyEvents(battleTimelineDataList);
                    }
                });

            #endregion
        }

        public virtual void Play()
        {
            Play(Build());
        }

        /// <summary>
        /// Observable.Defer delays the snapshot lookup and header updates until subscription. Each
        /// early return still yields one value, so chained steps keep going.
        /// </summary>
        protected IObservable<Unit> ApplyDropItemTask(AttackAnimationTiming timing)
        {
            return Observable.Defer(
                () =>
                {
                    ModelsSnapshot modelsSnapshot;

                    if (!RequestData.SnapshotDictionary.TryGetValue(timing, out modelsSnapshot)) return Observable.ReturnUnit();

                    // A null gold map ends the step here, before the item map is looked at, so no
                    // item headers are shown in that case.
                    if (modelsSnapshot.DropGoldMap.IsObjectNull()) return Observable.ReturnUnit();

                     
                    foreach (var dropGold in modelsSnapshot.DropGoldMap.Select(x => x.Value)) BattleController.Instance.UIView.UpdateDropGoldHeader(dropGold);
                    

                    if (modelsSnapshot.DropItemMap.IsObjectNull()) return Observable.ReturnUnit();

                    // Every key's DropGroup is cleared whether or not it has an item. A null item
                    // only skips the header update.
                    foreach (var keyValue in modelsSnapshot.DropItemMap)
                    {
                        var dropItem = keyValue.Value;
                        if (dropItem == null)
                        {
                            keyValue.Key.DropGroup.Clear();
                            continue;
                        }
                       
                        BattleController.Instance.UIView.UpdateDropItemHeader(dropItem);
                        
                        keyValue.Key.DropGroup.Clear();
                    }

                    return Observable.ReturnUnit();

                });
        }

        /// <summary>
        /// Fire-and-forget: on subscription it starts the given stream through Play with noComplete
        /// set, then emits and completes at once. The caller's chain does not wait for the stream,
        /// and its values never reach Progress.
        /// </summary>
        protected IObservable<Unit> ParallelPlay(IObservable<Unit> animationStream)
        {
            return Observable.Return(Unit.Default)
                .Do(_ =>
                {
                    Play(animationStream, true);
                });
        }

        /// <summary>
        /// The subscription is tied to the BattleController game object through AddTo, so
        /// destroying that object disposes it. Normal completion also disposes it through the
        /// single-assignment holder, which exists because the completion callback needs a reference
        /// to its own subscription.
        /// </summary>
        private void Play(IObservable<Unit> animationStream, bool noComplete = false)
        {
            var disposable = new SingleAssignmentDisposable();
            disposable.Disposable = animationStream.Subscribe(unit =>
            {
                if (!noComplete)
                {
                    Progress.OnNext(unit);
                }
            }, () =>
            {
                if (!noComplete) Progress.OnCompleted();
                disposable.Dispose();
            }).AddTo(BattleController.Instance.gameObject);
        }
        
        /// <summary>
        /// Scenario order: the all-attack effect and every result's reaction are joined, then the
        /// extra-state step for SameDamageKey is added with the snapshot joined to it, then die
        /// motions with effect removal joined, then drop items. The two predicates select timings
        /// that are not later than SameDamageKey.
        /// </summary>
        protected IObservable<Unit> GetTargetsReactionAnimation()
        {
            var scenario = new AnimationScenario();
            scenario.Join(this.Create<AllAttackEffect>().ToTask("AllAtack"));

            foreach (var skillResult in RequestData.SkillData.SkillResultDataList) 
                scenario.Join(GetTargetReactionBySkillEffectValue(skillResult).ToTask("Reaction"));
            scenario += GetExtraStatusAnimations(AttackAnimationTiming.SameDamageKey).ToTask("ExtraStatus");
            scenario.Join(GetApplySnapshotTask(AttackAnimationTiming.SameDamageKey).ToTask("Snapshot"));

            scenario += this.Create<DieMotion, Func<AttackAnimationTiming, bool>>(x => x.IsLaterThan(AttackAnimationTiming.SameDamageKey) == false).ToTask("DieMotion");
            scenario.Join(this.Create<RemoveStateEffects, Func<AttackAnimationTiming, bool>>(x => x.IsLaterThan(AttackAnimationTiming.SameDamageKey) == false).ToTask("RemoveEffect(DmgKey)"));
            scenario += ApplyDropItemTask(AttackAnimationTiming.SameDamageKey).ToTask("ApplyDropItem");

            return scenario.ToObservable();
        }

        protected IObservable<Unit> GetRemainingHitDataAnimation()
        {
            // Remapping happens at subscription, after earlier steps have set Consumed on the hits
            // they showed. Only hits left unconsumed at that moment end up in the followings or
            // the additional map.
            return Observable.Create<Unit>(
                observable =>
                {
                    // GetTargetReactionBySkillEffectValueで使い切らなかった（ConsumableHitDataList.Fill内で）
                    // ダメージのリストを参照をしやすい形に変換する
                    List<ConsumableHitDataList> followings;
                    Dictionary<UnitID, List<ConsumableHitDataList>> additionalMap;
                    RemapUnconsumedHitData(out followings, out additionalMap);
                        
                    // Stored so GetAdditionalHitDataAnimation can play these groups later. That
                    // step must therefore be subscribed after this one.
                    _additionalHitDataMap = additionalMap;
                    
                    // Completion is forwarded from the inner stream, so this step ends when all
                    // the following-hit reactions end.
                    return GetTargetRemainingHitDataReactionAnimation(followings).Subscribe(observable.OnNext, observable.OnCompleted);
                });
        }

        /// <summary>
        /// Plays the hit groups that RemapUnconsumedHitData put aside by type. Each unit's groups
        /// play one after another, and different units play in parallel.
        /// </summary>
        protected IObservable<Unit> GetAdditionalHitDataAnimation()
        {
            return Observable.Create<Unit>(
                observable =>
                {
                    if (_additionalHitDataMap == null || _additionalHitDataMap.Count == 0)
                    {
                        observable.OnNext(Unit.Default);
                        observable.OnCompleted();

                        return Disposable.Empty;
                    }
                       
                    return GetTargetRemainingHitDataReactionAnimation(_additionalHitDataMap).Subscribe(observable.OnNext, observable.OnCompleted);
                });
        }

        /// <summary>
        /// Splits every non-persistent result's unconsumed hits into two outputs. followings gets
        /// one list per unit holding the hits that share the first hit's type, but only when that
        /// first hit is consumed and the unit is a main target. additionalMap gets, per unit, one
        /// list per remaining hit type.
        /// </summary>
        private void RemapUnconsumedHitData(out List<ConsumableHitDataList> followings, out Dictionary<UnitID, List<ConsumableHitDataList>> additionalMap)
        {
            var remainMap = new Dictionary<UnitID, List<ConsumableHitData>>();
            var extraMap = new Dictionary<UnitID, Dictionary<HitType, List<ConsumableHitData>>>();

            #region データリスト参照取り出し
            
            // 持続型のスキルのデータはここでは処理しない
            // ここでは処理しないがリストから除外する必要もない
            RequestData.SkillData.SkillResultDataList.Where(v => v.IsPersistentState == false).Foreach(processData =>
            {
                processData.ValuesMap.Foreach(pair =>
                {
                    // Only unconsumed hits are kept, while the first-hit check below looks at the
                    // full list, consumed entries included.
                    var allResultDataList = pair.Value.Where(x => x.Consumed == false).ToList();
                    var unitID = pair.Key;

                    // Example: hits [HP consumed, HP, HP, SP] on a main-target unit give
                    // followings [HP, HP] for that unit and an additional SP group. If the unit is
                    // not a main target, all three unconsumed hits go to the additional map, in an
                    // HP group and an SP group.
                    var first = pair.Value.FirstOrDefault();

                    // 対象で消費済、かつ対象にいるはずのデータ
                    if (first != null && first.Consumed && processData.IsMainTarget && processData.TargetUnits.Any(u => u.UnitID == unitID))
                    {
                        // 消費済なので後に移動
                        // すでにキーがあるならキーが保持している型のデータと比較して違うなら追加する
                        // なければキーを追加する
                        List<ConsumableHitData> lowerTypes;
                        // A unit may show up in several results, so later results append to its
                        // existing following list rather than replace it.
                        if (remainMap.TryGetValue(unitID, out lowerTypes))
                        {
                            // パターン 魔法で攻撃した場合で同じ種類の未消費のダメージがないキャラを指定する
                            //           → HP消費4回、SP消費1回があったとして、HP消費1回が残る
                            //         魔法スキルで攻撃した場合で同じ種類の未消費のダメージがあるキャラを指定する
                            //           → HP消費4回、SP消費1回があったとして、HP消費0回SP消費1回が残る
                            //         通常攻撃スキルをチェイン攻撃に使った場合
                            //           → HP消費1回、SP消費1回があったとして、SP消費1回が残る
                            lowerTypes.AddRange(allResultDataList.Where(x => x.HitTextType == first.HitTextType));
                        }
                        else
                        {
                            remainMap[unitID] = new List<ConsumableHitData>(allResultDataList.Where(x => x.HitTextType == first.HitTextType));
                        }

                        #region 交換
                            
                        // 一番目と同じ型以外のダメージに置き換える
                        allResultDataList = allResultDataList.Where(x => x.HitTextType != first.HitTextType).ToList();

                        #endregion                        
                    }

                    // An entry is made for every unit visited, even one with no hits left.
                    // additionalMap can therefore hold units whose lists are all empty, and its
                    // count is then not zero.
                    Dictionary<HitType, List<ConsumableHitData>> typemap;
                    if (!extraMap.TryGetValue(unitID, out typemap))
                    {
                        typemap = new Dictionary<HitType, List<ConsumableHitData>>();
                        extraMap[unitID] = typemap;
                    }

                    // このデータリスト内に型違いのダメージが入っているのでその対策。
                    allResultDataList.Foreach(x =>
                    {
                        List<ConsumableHitData> innerValues;
                        if (typemap.TryGetValue(x.HitTextType, out innerValues))
                        {
                            innerValues.Add(x);
                        }
                        else
                        {
                            typemap[x.HitTextType] = new List<ConsumableHitData>{x};
                        }
                    });
                });
            });

            #endregion

            #region リスト再構成

            // Each unit's merged following hits become one ConsumableHitDataList for that unit.
            followings = remainMap.Select(p => new ConsumableHitDataList(p.Key, p.Value)).ToList();
            // Per unit, the hit-type groups become separate lists, in the type map's enumeration
            // order, and the dictionary overload of GetTargetRemainingHitDataReactionAnimation
            // concatenates them.
            additionalMap = extraMap.ToDictionary(
                p => p.Key,
                p => p.Value.Values.Select(v => new ConsumableHitDataList(p.Key, v)).ToList()
            );

            #endregion
        }

        /// <summary>
        /// Picks the reaction set by the result's category. A category not listed leaves the list
        /// empty.
        /// </summary>
        private IObservable<Unit> GetTargetReactionBySkillEffectValue(SkillEffectResultData skillResult)
        {
            var reactionObservables = new List<IObservable<Unit>>();
            switch (skillResult.Category)
            {
                case Category.Damage:
                    reactionObservables.Add(GetTargetDamegeReactionAnimation(skillResult));
                    break;
                case Category.Other:
                    reactionObservables.Add(GetTargetOtherReactionAnimation(skillResult));
                    break;
                case Category.Heal:
                    reactionObservables.Add(GetTargetHealReactionAnimation(skillResult));
                    break;
                // These three categories only show the status effect, with no hit effect, motion
                // or flying text.
                case Category.Positive:
                case Category.Debuff:
                case Category.Buff:
                    reactionObservables.Add(this.Create<StatusEffect>(skillResult));
                    break;

                case Category.Negative:
                    reactionObservables.Add(GetTargetNegativeReactionAnimation(skillResult));
                    break;
            }

            var reactionObservable = Observable.WhenAll(reactionObservables);

            return reactionObservable;
        }

        /// <summary>
        /// Hit effect, damage motion and flying text start together, and the reaction ends when all
        /// three end.
        /// </summary>
        private IObservable<Unit> GetTargetDamegeReactionAnimation(SkillEffectResultData skillResult)
        {
            var observables = new List<IObservable<Unit>>();

            observables.Add(this.Create<HitEffect>(skillResult));
            observables.Add(this.Create<DamageMotion>(skillResult));
            observables.Add(this.Create<FlyText>(skillResult));

            return Observable.WhenAll(observables);
        }

        /// <summary>
        /// The same task set as the heal reaction: resurrection, hit effect and flying text in
        /// parallel.
        /// </summary>
        private IObservable<Unit> GetTargetOtherReactionAnimation(SkillEffectResultData skillResult)
        {
            var observables = new List<IObservable<Unit>>();

            observables.Add(this.Create<Resurrection>(skillResult));
            observables.Add(this.Create<HitEffect>(skillResult));
            observables.Add(this.Create<FlyText>(skillResult));

            return Observable.WhenAll(observables);
        }

        private IObservable<Unit> GetTargetHealReactionAnimation(SkillEffectResultData skillResult)
        {
            var observables = new List<IObservable<Unit>>();

            observables.Add(this.Create<Resurrection>(skillResult));
            observables.Add(this.Create<HitEffect>(skillResult));
            observables.Add(this.Create<FlyText>(skillResult));

            return Observable.WhenAll(observables);
        }

        /// <summary>
        /// Unlike damage, a negative result shows a status effect instead of flying text.
        /// </summary>
        private IObservable<Unit> GetTargetNegativeReactionAnimation(SkillEffectResultData skillResult)
        {
            var observables = new List<IObservable<Unit>>();

            observables.Add(this.Create<StatusEffect>(skillResult));
            observables.Add(this.Create<DamageMotion>(skillResult));
            observables.Add(this.Create<HitEffect>(skillResult));

            return Observable.WhenAll(observables);
        }

        /// <summary>
        /// Every unit's following list plays in parallel with the others.
        /// </summary>
        private IObservable<Unit> GetTargetRemainingHitDataReactionAnimation(List<ConsumableHitDataList> remains)
        {
            var observables = new List<IObservable<Unit>>();

            observables.AddRange(remains.Select(GetAdvancedReactionAnimation));

            var reactionObservable = Observable.WhenAll(observables);

            return reactionObservable;
        }

        private IObservable<Unit> GetTargetRemainingHitDataReactionAnimation(Dictionary<UnitID, List<ConsumableHitDataList>> additionalMap)
        {
            var observables = new List<IObservable<Unit>>();

            observables.AddRange(
                additionalMap.Values
                    .Select(p =>
                    {
                        // Concat plays one unit's hit-type groups in turn, so two kinds of hits on
                        // the same unit do not overlap.
                        return Observable.Concat(
                            p.Select(GetAdvancedReactionAnimation)
                        );
                    })
        
            );

            var reactionObservable = Observable.WhenAll(observables);

            return reactionObservable;
        }

        /// <summary>
        /// The list is copied before PlayEffectReactionByExtraState marks its entries consumed. The
        /// first remaining hit's type picks the reaction, and the last hit carrying a gauge value,
        /// meaning not NaN, sets the oracle assist gauge. With no remaining hits, it only emits one
        /// value.
        /// </summary>
        private IObservable<Unit> GetAdvancedReactionAnimation(ConsumableHitDataList dataList)
        {
            var remains = dataList.GetRemainsAll().ToList();
            var firstRemainConsumableHitData = remains.FirstOrDefault();
            if (firstRemainConsumableHitData == null) return Observable.ReturnUnit();
            var lastRemainConsumableHitData = remains.LastOrDefault(x => !float.IsNaN(x.OAGaugeValue));
            
            var observables = new List<IObservable<Unit>>();
            observables.Add(PlayEffectReactionByExtraState(dataList, firstRemainConsumableHitData.HitTextType));
            if (lastRemainConsumableHitData != null) observables.Add(BattleController.Instance.InputController.UpdateOracleAssistButtonGauge(lastRemainConsumableHitData.OAGaugeValue));
            
            return Observable.WhenAll(observables);
        }

        /// <summary>
        /// One effect chain per result, target and effect key. For example, 2 results with 3
        /// targets each and 2 keys for the slot give 12 chains, all running in parallel.
        /// </summary>
        protected IObservable<Unit> PlayEffectAsObservable()
        {
            var effectObservables = new List<IObservable<Unit>>();
            foreach (var skillResult in RequestData.SkillData.SkillResultDataList)
            {
                var operatorUnit = RequestData.EffectTarget.OperatorUnit;

                foreach (var targetUnit in skillResult.TargetUnits)
                {
                    var animationKeys = operatorUnit.Avater.GetEffectKeys(RequestData.SkillData.SlotIndex);
                    foreach (var key in animationKeys)
                    {
                        var effectObservable = PlayEffectAsOneAsObservable(key, operatorUnit, targetUnit);
                        effectObservables.Add(effectObservable);
                    }
                }
            }

            return Observable.WhenAll(effectObservables);
        }

        /// <summary>
        /// Concat subscribes to the event wait first, so the effect is only played on the target
        /// after the operator's animation fires the matching event.
        /// </summary>
        private IObservable<Unit> PlayEffectAsOneAsObservable(string key, BattleUnit operatorUnit, BattleUnit targetUnit)
        {
            var observables = new List<IObservable<Unit>>();

            string effectName = Effect_Key + key;

            observables.Add(WaitForEffectEventKey(operatorUnit.Avater, effectName));

            // The prefab is looked up when the chain is built, not when the event fires.
            var effectPrefab = operatorUnit.Avater.GetEffectPrefab(RequestData.SkillData.SlotIndex, key);
            observables.Add(targetUnit.Avater.PlayEffectToAsObservable(effectPrefab));

            return Observable.Concat(observables);
        }

        /// <summary>
        /// Take(1) ends the wait at the first event with this exact name. Later events with the
        /// same name are ignored.
        /// </summary>
        private IObservable<Unit> WaitForEffectEventKey(Avatar.Avatar operatorUnit, string effectName)
        {
            return
                operatorUnit.OnNotifyAnimationEventAsObservable()
                    .Where(x => x == effectName)
                    .AsUnitObservable()
                    .Take(1);
        }

        /// <summary>
        /// Only persistent-state results are handled. Expiry uses the Expire view setting, and
        /// everything else uses Add. A result with no setting matching this timing is skipped
        /// completely, including its floating numbers.
        /// </summary>
        protected IObservable<Unit> GetExtraStatusAnimations(AttackAnimationTiming timing)
        {
            // Evaluated right away through ToList, so the timing settings are matched when this
            // method is called. The ExtraStateInfos indexer is used directly for every persistent
            // result's EffectSetID.
            var matchByTiming = RequestData.SkillData.SkillResultDataList
                .Where(value => value.IsPersistentState)
                .Select(value =>
                {
                    var info = BattleController.Instance.ExtraStateInfos[value.EffectSetID];
                    var viewType = value.IsAfterStateEnd ? EffectViewType.Expire : EffectViewType.Add;
                    var setting = info.ExtraStateEffect.FirstOrDefault(y => y.ActivateTiming == timing && y.EffectViewType == viewType);
                    return new
                    {
                        resultData = value,
                        effectSetting = setting
                    };}).ToList();
            // Only an empty persistent set returns here. If every entry is skipped below, the list
            // handed to WhenAll is empty.
            if (!matchByTiming.Any()) return Observable.ReturnUnit();
            
            var observables = new List<IObservable<Unit>>();
            
            foreach (var resultData in matchByTiming)
            {
                if (resultData.effectSetting == null) continue;
                
                if (resultData.resultData.ValuesMap == null) continue;

                // Each ValuesMap key is turned into its battle unit, and the effect is played on
                // every such unit.
                var primaryUnits = resultData.resultData.ValuesMap.Select(x => x.Key).Select(BattleUnit.FindByID).ToList();
                var primaryIDs = primaryUnits.Select(u => u.UnitID).ToList();
                if (resultData.effectSetting != null) observables.AddRange(primaryUnits.Select(u => PlayExtraStateEffect(u, resultData.resultData.EffectSetID, resultData.effectSetting)));
                observables.AddRange(resultData.resultData.ValuesMap.Values.Select(values =>
                {
                    // The first remaining hit is read when this method runs, but the reaction
                    // itself is deferred. Its hit consumption and HP gauge update then happen at
                    // subscription instead of now.
                    var first = values.GetRemainsAll().FirstOrDefault();
                    if (first == null) return Observable.ReturnUnit();

                    return Observable.Defer(() => PlayEffectReactionByExtraState(values, first.HitTextType));
                }));
            }

            return Observable.WhenAll(observables);
        }

        /// <summary>
        /// Covers persistent results whose state info has no effect settings at all, so only their
        /// numbers and reactions are shown. The filter is lazy and is evaluated once by Any and
        /// again by the loop.
        /// </summary>
        protected IObservable<Unit> GetExtraFlyTextAnimations()
        {
            var all = RequestData.SkillData.SkillResultDataList.Where(v => v.IsPersistentState).Where(
                v =>
                {
                    var info = BattleController.Instance.ExtraStateInfos[v.EffectSetID];
                    return info.ExtraStateEffect.Any() == false;
                });

            if (all.Any() == false) return Observable.ReturnUnit();
            
            var observables = new List<IObservable<Unit>>();

            foreach (var data in all)
            {
                if (data.ValuesMap == null) continue;

                // Not deferred: PlayEffectReactionByExtraState marks these hits consumed and
                // updates the HP gauge while this method is still running.
                observables.AddRange(data.ValuesMap.Values.Select(values =>
                {
                    var first = values.GetRemainsAll().FirstOrDefault();
                    if (first == null) return Observable.ReturnUnit();
                    
                    return PlayEffectReactionByExtraState(values, first.HitTextType);
                }));
            }

            return Observable.WhenAll(observables);
        }

        /// <summary>
        /// The phase check runs when this method is called, and without a current phase the step
        /// only emits one value. The result scan waits for subscription, so it sees hits consumed
        /// by earlier steps. With all set to false, only persistent results whose info is found and
        /// has a null effect list are kept.
        /// </summary>
        protected IObservable<Unit> GetRemainingExtraHitAnimations(bool all = true)
        {
            IPhaseSituation phaseSituation;
            if (TurnSituation.TryGetCurrentPhaseSituation(out phaseSituation) == false) return Observable.ReturnUnit();
            
            return Observable.Create<Unit>(
                observable =>
                {
                    var observables = new List<IObservable<Unit>>();

                    var allRequestDataMap = RequestData.SkillData.SkillResultDataList.Where(x => x.ValuesMap != null && x.ValuesMap.Count > 0);
                    if (all == false)
                        allRequestDataMap = allRequestDataMap.Where(v => v.IsPersistentState).Where(
                            v =>
                            {
                                ExtraStateStaticInfo info;
                                return BattleController.Instance.ExtraStateInfos.TryGetValue(v.EffectSetID, out info) && info.ExtraStateEffect == null;
                            });
                        
                    foreach (var data in allRequestDataMap)
                    {
                        if (data.ValuesMap == null) continue;

                        var primaryUnits = data.ValuesMap.Select(x => x.Key).Select(BattleUnit.FindByID);
                        var unitIds = primaryUnits.Select(u => u.UnitID).ToList();
                        // Empty hit lists are skipped. Each remaining list is shown with its
                        // result's hit type for that unit.
                        observables.AddRange(data.ValuesMap.Values.Where(v => v.IsEmpty == false).Select(values =>
                        {
                            var unit = values.Target;

                            var primaryHitType = HitType.Normal;
                            // A list whose Target is not one of the result's own keys falls back
                            // to the Normal hit type and logs a message.
                            if (unitIds.Contains(unit.UnitID))
                                primaryHitType = data.GetHitType(unit.UnitID);
                            else
                                Debug.Log("スキル対象外ダメージ");
                            return PlayEffectReactionByExtraState(values, primaryHitType);
                        }));
                    }

                    if (observables.Count == 0)
                    {
                        observable.OnNext(Unit.Default);
                        observable.OnCompleted();
                        return Disposable.Empty;
                    }
                    else
                    {
                        // An error in any reaction is turned into plain completion, so the outer
                        // chain keeps going instead of failing.
                        return Observable.WhenAll(observables).Subscribe(x => observable.OnNext(x), _ => observable.OnCompleted(), observable.OnCompleted);
                    }
                });
        }
        
        /// <summary>
        /// For Expire, removing the state effect from the waiting motion is packed into
        /// doOnComplete. With no resource name or a prefab that fails to load, that removal is what
        /// is returned. Otherwise the status icon is refreshed and the effect shown on
        /// subscription, while the removal only runs when that subscription is disposed.
        /// </summary>
        private IObservable<Unit> PlayExtraStateEffect(BattleUnit target, EffectSetInstanceID id, ActivateEffectSetting setting)
        {
            IObservable<Unit> doOnComplete = Observable.Empty<Unit>();
            if (setting.EffectViewType == EffectViewType.Expire)
            {
                doOnComplete = Observable.Defer(
                    () =>
                    {
                        target.Avater.WaitingMotion.RemoveEffect(id);
                        return Observable.Empty<Unit>();
                    }
                );
            }
            if (setting.EffectResource.IsNullOrEmpty()) return doOnComplete;
            var prefab = setting.LoadPrefab();
            if (prefab == null)
            {
                // A prefab that fails to load is reported through ResourceError, and the step goes
                // on without the effect instead of stopping.
                ResourceError.Show(target.Avater, setting.EffectResource + "が読み込めませんでした");
                return doOnComplete;
            }
            return Observable.Create<Unit>(
                observer =>
                {
                    target.UpdateUnitStatusIcon(); // 異常エフェクトが追加されているのでステータスアイコンを更新
                    BattleController.Instance.EffectLayerController.DisplayCommonEffect(target.Avater, prefab.gameObject, prefab.PositionType, prefab.IsFront);
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                    return Disposable.Create(() =>
                    {
                        Debug.Log("継続効果エフェクト発生");
                        doOnComplete.Subscribe();
                    });
                }
            );
        }

        /// <summary>
        /// Shows one unit's remaining hits. AddRange runs the lazy Select at once, so every hit is
        /// marked consumed and lastHP is set before the NaN check below. The flying text for hit i
        /// starts after i times 100 ms, so 3 hits start at 0, 100 and 200 ms. The HP gauge, damage
        /// motion and texts all run in parallel.
        /// </summary>
        private IObservable<Unit> PlayEffectReactionByExtraState(ConsumableHitDataList changeHPValueList, HitType hitType)
        {
            var target = changeHPValueList.Target;

            var effectObservable = new List<IObservable<Unit>>();

            var lastHP = float.NaN;
            var hpEffectSequence = changeHPValueList.GetRemainsAll().Select(
                (v, i) =>
                {
                    // このリストに入っているデータはすべて消費する
                    v.Consumed = true;

                    // The last hit's HP rate becomes the gauge target, and any earlier rates are
                    // only shown as text.
                    lastHP = v.TargetHPRate;
                    var centerTransform = target.Avater.GetEffectViewTypePosition(PositionType.Center);

                    var delayObservable = Observable.AsUnitObservable(Observable.Timer(TimeSpan.FromMilliseconds(i * 100)))
                        .Concat(BattleController.Instance.UIView.PlayHitFlyTextNoWait(v, centerTransform));
                    return delayObservable;
                });

            effectObservable.AddRange(hpEffectSequence);

            // HPゲージが動くように差分として渡す
            if (float.IsNaN(lastHP) == false)
            {
                // UpdateHPGaugeがこけた時にアニメーション全体が止まるのを防ぐために回避しておく
                effectObservable.Add(BattleController.Instance.InputController.UpdateHpGauge(target, lastHP).CatchIgnore((Exception ex) => Debug.LogException(ex)));

                // The fatally injured flag is taken from the character's current remaining HP rate
                // compared with the controller's threshold, not from lastHP.
                target.Avater.WaitingMotion.IsFatallyInjured = target.Character.RemainHpRate < BattleController.Instance.FatallyInjuredHpRate;
            }

            // Heal and resurrection hits skip the damage motion. All other types play damage and
            // then return to the waiting motion.
            if (hitType != HitType.Heal && hitType != HitType.Resurrection)
            {
                effectObservable.Add(
                    Observable.Concat(
                        target.Avater.PlayAsObservable(AvatarAnimationType.damage, false, AvatarVoiceEventType.Default),
                        target.Avater.WaitingMotion.PlayWaitMotionAsObservable()
                    )
                );
            }

            return Observable.WhenAll(effectObservable);
        }

        /// <summary>
        /// On subscription, every player and enemy unit's sorting layer is set to Avatar, and then
        /// the step emits once and completes.
        /// </summary>
        protected IObservable<Unit> GetResetLayerForAllAvatarsAnimation()
        {
            return Observable.Create<Unit>(x =>
            {
                IEnumerable<BattleUnit> playerCharacters = BattleController.Instance.PlayerPartyController.GetBattleUnits();
                IEnumerable<BattleUnit> enemyCharacters = BattleController.Instance.EnemyPartyController.GetBattleUnits();

                var battleUnits = playerCharacters.Concat(enemyCharacters).ToList();
                battleUnits.ForEach(unit => unit.SortingLayer = "Avatar");

                x.OnNext(Unit.Default);
                x.OnCompleted();
                return Disposable.Empty;
            });
        }
    }
}
