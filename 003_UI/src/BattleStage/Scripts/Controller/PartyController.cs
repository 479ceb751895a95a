/*
 * Holds one side's party slots in the battle scene; each PartyMember pairs a formation anchor
 * GameObject with a reactive unit reference. SetFormation places the anchors from position lists
 * set in the inspector, nudging the enemy side on z and mirroring it on x. SetBattleUnit seats
 * units under the anchors and assigns their member indices. The queries, slot iteration and swaps
 * all read the reactive Unit values. Party-level facts such as HP, leader and membership come from
 * the Party model that IsEnemy selects. The class also drives the shared focus animation on enemy
 * units and fills the oracle-assist gauge from damage dealt and taken.
 */
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Effect;
using UnityEngine;
using System.Collections.Generic;
using Vexe.Runtime.Extensions;
using System;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.View;
using UI.Scripts.Parts.BattleStatusDetail;
using UI.Scripts.Parts.BattleStatusDetailGroupNode;
using UI.Scripts.Sound;
using UI.Scripts.Settings.Sound;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Character;
using UnityEngine.UI;
using UniRx;
using UnityEngine.Playables;
using System.Linq;

namespace BattleStage.Scripts.Controller
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class PartyController : MonoBehaviour
    {
        // 編成陣形用配列のクラス
        [System.Serializable]
        private class Fomation
        {
            /// <summary>
            /// One position per member slot, read by slot index, so each list needs at least as
            /// many entries as _partyMembers.
            /// </summary>
            [SerializeField]
            private List<Vector3> _positions;

            public List<Vector3> GetPositions()
            {
                return _positions;
            }
        }

        // 編成陣形を定義
        public enum FormationSpec
        {
            /// <summary>
            /// Enum values double as indexes into _formations, so the inspector list must follow
            /// this order: NORMAL 0, BIG_ENEMY 1, ESCORT 2, TUTORIAL 3.
            /// </summary>
            NORMAL, //通常陣形
            BIG_ENEMY, //巨獣陣形
            ESCORT, //護衛陣形
            TUTORIAL //チュートリアル用陣形
        }

        [SerializeField]
        private List<Fomation> _formations; //編成配列リスト
        /// <summary>
        /// List order is slot order; index i means slot i in every method here.
        /// </summary>
        [SerializeField]
        private List<PartyMember> _partyMembers; // パーティーメンバー

        // 敵側の配置位置のずれ
        private readonly Vector3 OFFSET_POSITION = new Vector3(0f, 0f, 0.01f);

        // 敵か味方か
        public bool IsEnemy { get; private set; }

        /// <summary>
        /// 敵味方に応じたパーティモデル
        /// </summary>
        private BattleStage.Scripts.Domain.Models.Party PartyModel
        {
            get
            {
                // IsEnemy stays false until SetFormation or SetBattleUnit sets it, so before that
                // this returns the player party.
                var model = BattleController.Instance.Model;
                return IsEnemy ? model.EnemyParty : model.PlayerParty;
            }
        }

        // 編成のフォーメーションを取得する
        private List<Vector3> GetFormationPos(FormationSpec formationType)
        {
            return _formations[(int)formationType].GetPositions();
        }

        /// <summary>
        /// 編成を設定する
        /// </summary>
        /// <param name="formation"></param>
        public void SetFormation(FormationSpec formation, bool isEnemy)
        {
            IsEnemy = isEnemy;
            // The scale is reset first, so reusing this controller for the player side undoes an
            // earlier mirror.
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

            var formationPos = GetFormationPos(formation);

            // 編成位置にそれぞれ設定する
            for (int i = 0; i < _partyMembers.Count; i++)
            {
                // A position list shorter than the slot count makes this indexing throw.
                GetFormation(i).transform.position = formationPos[i] + (IsEnemy ? OFFSET_POSITION : Vector3.zero);
            }

            if (IsEnemy)
            {
                // A negative x scale mirrors the whole party, including every seated unit under
                // the anchors.
                gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
            }
        }

        /// <summary>
        /// パーティ人数の最大サイズ
        /// </summary>
        /// <value></value>
        static public int MaxPartyMemberCount => 6;

        /// <summary>
        /// メンバーの初期位置
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public GameObject GetFormation(int index)
        {
            return _partyMembers[index].Formation;
        }

        /// <summary>
        /// パーティ人数
        /// </summary>
        /// <value></value>
        public int MemberNum => PartyModel.MemberNum;

        /// <summary>
        /// 指定スロットのユニットを取得する
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public BattleUnit GetBattleUnit(int index)
        {
            // Returns null for an empty slot.
            return _partyMembers[index].Unit.Value;
        }

        /// <summary>
        /// 装着中のユニットを取得する
        /// </summary>
        /// <returns></returns>
        public IEnumerable<BattleUnit> GetBattleUnits()
        {
            // The result is lazy: filled slots only, in slot order, read again on each
            // enumeration.
            return ForeachSlot(((unit, i) => unit));
        }

        /// <summary>
        /// リーダーユニットを返す
        /// </summary>
        /// <returns></returns>
        public BattleUnit GetLeaderBattleUnit()
        {
            // Finds the leader by UnitID among the seated units; the result is null if the leader
            // is not seated.
            return this[PartyModel.Leader.UnitID];
        }

        /// <summary>
        /// スロットに設置されているBattleUnitをすべて取得する
        /// </summary>
        /// <returns></returns>
        public List<BattleUnit> AllBattleUnits
        {
            get
            {
                List<BattleUnit> battleUnitList = new List<BattleUnit>();
                foreach (PartyMember position in _partyMembers)
                {
                    // Unity's object truth test skips destroyed units as well as null ones.
                    if (position.Unit.Value)
                    {
                        battleUnitList.Add(position.Unit.Value);
                    }
                }
                return battleUnitList;
            }
        }

        /// <summary>
        /// 生存状態のBattleUnitをすべて取得する
        /// </summary>
        /// <returns></returns>
        public List<BattleUnit> AliveBattleUnits
        {
            get
            {
                List<BattleUnit> battleUnitList = new List<BattleUnit>();
                foreach (PartyMember position in _partyMembers)
                {
                    // Same as AllBattleUnits, but units must also report Exists.
                    if (position.Unit.Value && position.Unit.Value.Exists)
                    {
                        battleUnitList.Add(position.Unit.Value);
                    }
                }
                return battleUnitList;
            }
        }

        /// <summary>
        /// BattleUnitが入れ替わったときのObservableを返す
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IReadOnlyReactiveProperty<BattleUnit> ChangeBattleUnit(int index)
        {
            return _partyMembers[index].Unit;
        }

        /// <summary>
        /// ターゲット可能なBattoleUnitをすべて取得する (控えメンバー含まず)
        /// </summary>
        /// <returns></returns>
        public List<BattleUnit> TargetableBattleUnits
        {
            // Filled slots only, minus units flagged as reserve.
            get { return GetBattleUnits().Where(unit => !unit.IsReserve).ToList(); }
        }

        /// <summary>
        /// BattleUnitをセットする
        /// </summary>
        /// <param name="units"></param>
        public void SetBattleUnit(List<BattleUnit> units, bool isEnemy)
        {
            IsEnemy = isEnemy;
            foreach (var a in _partyMembers
                .Select((position, index) => new { position, index }))
            {
                if (a.position.Unit.Value != null)
                {
                    // Any unit already seated is destroyed at once, before the new unit is placed.
                    DestroyImmediate(a.position.Unit.Value.gameObject);
                }

                // ユニット数よりも配置位置数が多かったら無視
                // ユニットがなくても無視
                if (a.index > units.Count - 1 || units[a.index] == null)
                {
                    continue;
                }

                // formationの子に設定する
                units[a.index].transform.SetParent(a.position.Formation.transform, false);

                var unit = units[a.index];
                var mirIndex = a.index;
                // Enemy indexes are shifted by the party size, putting both sides in one index
                // range; for example, slot 2 is 2 for the player and 8 for the enemy.
                if (isEnemy) mirIndex += MaxPartyMemberCount;
                unit.MemberIndex = (MemberIndexSpec)mirIndex;
                unit.MyPartyController = this;

                // Value is set last, so subscribers of ChangeBattleUnit see a unit whose index and
                // controller are already set.
                a.position.Unit.Value = unit;
            }
        }

        /// <summary>
        /// ユニットIDを元にユニットを取得する
        /// </summary>
        /// <param name="unitId"> ユニットID </param>
        /// <returns></returns>
        public BattleUnit this[UnitID unitId]
        {
            get { return GetBattleUnits().FirstOrDefault(x=> x.UnitID == unitId); }
        }

        public bool IsSlotFilledAt(int index)
        {
            return this._partyMembers[index].Unit.Value != null;
        }

        /// <summary>
        /// 指定スロットを処理する
        /// skipVacantSlotにfalseを指定すれば空のスロットもunit==nullでcallbackが呼ばれる
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="skipVacantSlot">true: 空のスロットを飛ばす(デフォルト)</param>
        /// <returns></returns>
        public IEnumerable<T> ForeachSlot<T>(Func<BattleUnit, int, T> callBack, bool skipVacantSlot = true)
        {
            if (skipVacantSlot)
            {
                // The tuple keeps the original slot index through the filter; slots [A, null, C]
                // give callbacks (A,0) and (C,2).
                return _partyMembers.Select((x, i) => Tuple.Create(x.Unit.Value, i)).
                    Where(t => t.Item1 != null).Select(t => callBack(t.Item1, t.Item2));
            }
            else
            {
                return _partyMembers.Select((x, i) => callBack(x.Unit.Value, i));
            }
        }

        /// <summary>
        /// 戻り値なしで指定スロットを処理する
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="skipVacantSlot">true: 空のスロットを飛ばす(デフォルト)</param>
        public void ForeachSlot(Action<BattleUnit, int> callBack, bool skipVacantSlot=true)
        {
            if (skipVacantSlot)
            {
                // Unlike the generic overload, this runs right away instead of lazily.
                _partyMembers.Foreach((x, i) =>
                {
                    if(x.Unit.Value==null) return;
                    callBack(x.Unit.Value, i);
                });
            }
            else
            {
                _partyMembers.Foreach((x, i) => callBack(x.Unit.Value, i));
            }
        }

        /// <summary>
        /// ステータス詳細データ取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public BattleStatusDetailParam CreateStatusDetailParam(int index)
        {
            return new BattleStatusDetailParam(
                this.ObserveEveryValueChanged(x => x.IsSlotFilledAt(index) && x._partyMembers[index].Unit.Value.Exists)
                    .Select(isExists => isExists ? _partyMembers[index].Unit.Value.CreateStatusDetailParam() : null)
            );
        }

        /// <summary>
        /// 指定したキャラクターユニットがパーティメンバーに含まれてるかどうか
        /// </summary>
        public bool IsMember(BattleUnit target)
        {
            return PartyModel.IsMember(target.UnitID);
        }

        public bool Exists => PartyModel.Exists;

        /// <summary>
        /// 現在のパーティ全体のHP
        /// </summary>
        /// <returns></returns>
        public int AllCurrentHP => PartyModel.TotalHP;

        /// <summary>
        /// 現在のパーティ全体の最大HP
        /// </summary>
        /// <returns></returns>
        public int AllMaxHP => PartyModel.TotalMaxHP;

        public void UpdateFocusTarget(BattleUnit unit)
        {
            // Focus targeting is ignored in PvP battles.
            if (BattleController.Instance.Type == BattleType.PvP)
            {
                return;
            }

            // 敵以外無視
            if (!unit.IsEnemy)
            {
                return;
            }

            var enemyParty = BattleController.Instance.Model.EnemyParty;
            // Toggling the focused unit again clears the focus, so ExistFocusTarget decides
            // whether to show the effect or remove it.
            enemyParty.ToggleFocusTarget(unit.Character);

            // フォーカスターゲットが居る時とそうじゃないときで場合分け
            if (enemyParty.ExistFocusTarget)
            {
                // フォーカスターゲットのエフェクト付与処理
                ApplyForcusTargetEffect(unit);
            }
            else
            {
                ResetForcusTarget(unit);
            }
        }

        public void UpdateFocusTargetDiscrete(BattleUnit unit)
        {
            // 敵以外無視
            if (!unit.IsEnemy)
            {
                return;
            }

            // Resets before toggling so the animation is detached first; unlike UpdateFocusTarget,
            // this shows no effect and has no PvP check.
            ResetForcusTarget(unit);

            var enemyParty = BattleController.Instance.Model.EnemyParty;
            enemyParty.ToggleFocusTarget(unit.Character);
        }

        private void ApplyForcusTargetEffect(BattleUnit unit)
        {
            SoundPlayer.Instance.PlayCommonSound(CommonSoundType.SpecialSE16);
            // If the animation's resources aren't loaded yet, playback waits until
            // OnLoadedResources emits.
            if (FocusAnimation.Instance.IsNotLoaded())
            {
                FocusAnimation.Instance.OnLoadedResources.Subscribe(o => PlayFocusAnimation(unit));
                return;
            }
            PlayFocusAnimation(unit);
        }

        private void PlayFocusAnimation(BattleUnit unit)
        {
            FocusAnimation.Instance.SetActive(true);
            // Parenting to the unit's avatar makes the single shared animation follow that unit.
            FocusAnimation.Instance.SetParent(unit.Avater.transform);
            // AddTo(this) ties the subscription to this controller's lifetime.
            FocusAnimation.Instance.Play().Subscribe().AddTo(this);
            // 生きている間だけアニメーションを流し,死んだら戻す
            unit.ApplyUiDeadStateObservable.Where(x => !x).Subscribe(_ => ResetForcusTarget(unit)).AddTo(this);
        }

        public void ResetForcusTarget(BattleUnit unit)
        {
            // 別キャラがフォーカス中ならスキップ
            var enemyParty = BattleController.Instance.Model.EnemyParty;
            // Clearing happens only when there is no focus or when it is this unit, so a late
            // callback for a previously focused unit leaves a newer focus alone.
            if (enemyParty.FocusTarget != null && enemyParty.FocusTarget.UnitID != unit.Character.UnitID)
            {
                return;
            }

            enemyParty.FocusTarget = null;
            FocusAnimation.Instance.SetActive(false);
            // The hidden animation is parked under the enemy party controller.
            FocusAnimation.Instance.SetParent(BattleController.Instance.EnemyPartyController.transform);
        }

        public void TurnOffForcusTargetEffectDisplay()
        {
            FocusAnimation.Instance.SetActive(false);
        }

        public void TurnOnForcusTargetEffectDisplay()
        {
            FocusAnimation.Instance.SetActive(true);
        }

        /// <summary>
        /// 指定ユニットを空きスロットと入れ替える
        /// </summary>
        public void SwapFomation(BattleUnit operatorUnit, int firstVacantIndex, int operatarBeforeIndex)
        {
            // ステータス反映
            operatorUnit.IsReserve = false;

            // The target slot's current unit, if any, becomes reserve and moves into the
            // operator's old slot; null just empties that slot.
            var firstVacantIndexUnit = _partyMembers[firstVacantIndex].Unit.Value;

            if (firstVacantIndexUnit != null)
            {
                firstVacantIndexUnit.IsReserve = true;
            }

            // Only the Unit references are swapped; no transforms are re-parented here.
            _partyMembers[firstVacantIndex].Unit.Value = operatorUnit;
            _partyMembers[operatarBeforeIndex].Unit.Value = firstVacantIndexUnit;
        }

        /// <summary>
        /// 編成状態にリセットする
        /// </summary>
        /// <param name="formation">配置位置を調べるための陣形 </param>
        public void ResetFormation(FormationSpec formation)
        {
            // 現在のパーティインデックスとユニットのメンバーインデックスのずれを解消するためにリセットする

            var unitArray = GetBattleUnits().ToArray(); //IEnumerableで帰ってくるのでToArrayで配列化

            // Loops over the model's member count, so at least that many slots must be filled.
            for (int i = 0; i < MemberNum; i++)
            {
                // MemberIndex maps each unit back to its original slot, and the reserve flag is
                // restored from the same index.
                int index = unitArray[i].MemberIndex.ToPartyIndex();
                bool isReserve = unitArray[i].MemberIndex.IsReserveIndex();

                _partyMembers[index].Unit.Value = unitArray[i];
                _partyMembers[index].Unit.Value.IsReserve = isReserve;
                // Moves the unit's parent anchor to the formation's position for that slot.
                _partyMembers[index].Unit.Value.transform.parent.position = GetFormationPos(formation)[index];
            }
            // The slots are restored first, then the model's member list is reset.
            PartyModel.ResetMembers();
        }

        /// <summary>
        /// The Conditional attribute removes calls unless UNITY_EDITOR_NONE is defined; any
        /// exception, such as one from an empty slot, is swallowed.
        /// </summary>
        [System.Diagnostics.Conditional("UNITY_EDITOR_NONE")]
        private void DumpModelIndex(string txt)
        {
            try
            {
                var indexListStr = _partyMembers.Select(x =>
                  {
                      return PartyModel.IndexOfCharacterUnit(x.Unit.Value.Character).ToString();
                  }).ToArray();

                Debug.LogErrorFormat("{1}: Dump index. {0}", string.Join(",", indexListStr), txt);
            }
            catch (Exception)
            {
            }
        }


        #region OracleAssist

        /// <summary>
        /// オラクルアシストを取得
        /// </summary>
        /// <returns></returns>
        public OracleAssistSlot OracleAssistSlot => PartyModel.OracleAssistSlot;

        /// <summary>
        /// オラクルアシストの発動を通知する
        /// </summary>
        public void NotifyActivateOracleAssist()
        {
            // A party without an oracle-assist slot skips the notice.
            if (this.OracleAssistSlot == null)
            {
                return;
            }
            this.OracleAssistSlot.NotifyActivateOracleAssist();
        }

        public IObservable<Unit> DoOracleAssist()
        {
            var BattleUiView = BattleController.Instance.UIView;
            // Returns the invoke animation for this side and the assist's character type; the
            // caller subscribes to run it.
            return BattleUiView.PlayOracleAssistInvokeAnimation(this.IsEnemy, this.PartyModel.OracleAssist.CharacterType);
        }

        public void OracleAssistAddWithAttack(float attackValue)
        {
            if (this.OracleAssistSlot == null)
            {
                return;
            }

            BattleStage.Scripts.Domain.Models.Party self;
            BattleStage.Scripts.Domain.Models.Party enemy;
            // The parties are ordered by IsEnemy, so the formula always sees this controller's
            // side as self.
            if (IsEnemy)
            {
                self = ModelRoot.Instance.EnemyParty;
                enemy = ModelRoot.Instance.PlayerParty;
            }
            else
            {
                self = ModelRoot.Instance.PlayerParty;
                enemy = ModelRoot.Instance.EnemyParty;
            }

            float gaugeIncrement = BattleFormulas.Instance.GetOracleAssistGaugeIncrementOnGiveDamage(self, enemy, attackValue);
            this.OracleAssistSlot.IncreaseGaugeBy(gaugeIncrement);
        }

        public void OracleAssistAddWithDamage(float damageValue)
        {
            if(this.OracleAssistSlot == null)
            {
                return;
            }

            // Damage taken is scaled against this party's model alone.
            float gaugeIncrement = BattleFormulas.Instance.GetOracleAssistGaugeIncrementOnDamaged(this.PartyModel, damageValue);
            this.OracleAssistSlot.IncreaseGaugeBy(gaugeIncrement);
        }

        #endregion
    }

    // コードからいじるインスペクターの項目
    [System.Serializable]
    public class PartyMember
    {
        [SerializeField] public GameObject Formation; //フォーメーション用の箱
        /// <summary>
        /// Created at field init, so Unit is never null even when the slot is empty.
        /// </summary>
        [SerializeField] public ReactiveProperty<BattleUnit> Unit = new ReactiveProperty<BattleUnit>(); //キャラクターが入ってる箱（入れ替わりの処理）
    }

}
