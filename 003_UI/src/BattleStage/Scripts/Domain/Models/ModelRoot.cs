/*
 * A Unity component holding the battle model: both parties, the action scheduler, the director,
 * the battle formulas and statistics, reached statically through BattleController.Instance.Model.
 * BattleLogger is notified whenever one party is set while the other is already present.
 * ModelsSnapshot gathers the timeline events, the domain events harvested from the current phase,
 * the oracle assist gauge and the drop maps into one object for UI playback. Building a snapshot
 * empties the current phase's event list.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Timeline;
using Assets.BattleStage.Scripts.Utils;
using System.Collections.Generic;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models
{
    // The namespace Domain.BattleDirector hides the BattleDirector class here.
    using BattleDirector = BattleStage.Scripts.Domain.Models.Core.BattleDirector;
    [DisallowMultipleComponent]
    public class ModelRoot : BaseBehaviour
    {
        #region フィールド

        [SerializeField, Header("プレイヤーパーティ")]
        PlayerParty _playerParty;

        [SerializeField, Header("エネミーパーティ")]
        EnemyParty _enemyParty;

        [SerializeField, Header("アクションスケジューラー")]
        public ActionScheduler Scheduler;

        [SerializeField, Tooltip("旧 BattleDirector は BattleController になりました")]
        BattleDirector _battleDirector;

        [SerializeField]
        BattleFormulas _battleFormulas = new BattleFormulas();

        [Show]
        public BattleStatistics Statistics;

        #endregion


        #region インスタンス

        /// <summary>
        /// There is no stored singleton; each access goes through BattleController.Instance, so
        /// this is only usable once that controller exists.
        /// </summary>
        public static ModelRoot Instance => BattleController.Instance.Model;


        public BattleFormulas BattleFormulas => _battleFormulas;

        public PlayerParty PlayerParty => _playerParty;

        /// <summary>
        /// Notifies BattleLogger when the enemy party is already set, so the notice fires once the
        /// second of the two parties arrives, and again on any later replacement.
        /// </summary>
        public void SetPlayerParty(PlayerParty party)
        {
            _playerParty = party;
            if (_enemyParty != null)
                BattleLogger.NotifyModelPrepared();
        }

        public EnemyParty EnemyParty => _enemyParty;

        public void SetEnemyParty(EnemyParty party)
        {
            // The previous enemy party is disposed before it is replaced; a player party that is
            // replaced is not disposed.
            if (_enemyParty != null)
                _enemyParty.Dispose();

            _enemyParty = party;
            if (_playerParty != null)
                BattleLogger.NotifyModelPrepared();
        }

        [Show, HeaderVFW("タイムライン")]
        public TimelineModel Timeline => TimelineModel.Instance;

        /// <summary>
        /// Created lazily on first access when nothing was assigned, so the property never returns
        /// null.
        /// </summary>
        public static BattleDirector Director
        {
            get
            {
                if (Instance._battleDirector == null)
                {
                    Instance._battleDirector = new BattleDirector();
                }

                return Instance._battleDirector;
            }
        }

        #endregion

    }
    /// <summary>
    /// インターバル再生に必要な情報。
    /// プレイヤー操作をした直後にモデルの内容がバトルロジックによって変化するが、それをトラッキングしていた人への通知方法がなかったのでそのために使う。
    /// </summary>
    public class ModelsSnapshot
    {
        /// <summary>
        /// The private constructor forces every snapshot to be built through Create.
        /// </summary>
        ModelsSnapshot() { }

        /// <summary>
        /// モデルのタイムラインのスナップショット
        /// </summary>
        public List<TimelineEvent> TimelineEvents { get; private set; }
        /// <summary>
        /// モデルのスキルトラッカーのスナップショット
        /// </summary>
        public List<IDomainEvent> DomainEvents { get; private set; }
        /// <summary>
        /// OAゲージ量
        /// </summary>
        public float OAGauge { get; private set; }

        public Dictionary<CharacterUnit, DropItem> DropItemMap { get; private set; }

        public Dictionary<CharacterUnit, int> DropGoldMap { get; private set; }

        /// <summary>
        /// ロジックモデルのスナップショットを作る。UI表示側へ内部ロジック結果を丸渡しするイメージ
        /// </summary>
        /// <param name="isPvP">コロシアムのようにプレイヤーのリソースが再生されないような状況かどうか</param>
        public static ModelsSnapshot Create(bool isPvP, bool isUpdateTimeLime = true, Dictionary<CharacterUnit, DropItem> dropItemMap = null, Dictionary<CharacterUnit, int> dropGoldMap = null)
        {
            // With isUpdateTimeLime false the timeline is not read and an empty list is stored
            // instead.
            var events = isUpdateTimeLime ? TimelineModel.Instance.GetSnapshot() : new List<TimelineEvent>();
            var playerParty = ModelRoot.Instance.PlayerParty;
            var oagauge = playerParty.OracleAssistSlot.Gauge.Value;
            // バトルログは、トリガー制御上、ターン生成開始後に再生ログが追加されうるので、すべて吸い上げるようにする
            var trackEvents = TurnSituation.TryGetCurrentPhaseSituation(out var ipx) ? ipx.HarvestEvents() : new List<IDomainEvent>();

            // PvP snapshots leave DropGoldMap and DropItemMap null, even when maps were passed in.
            if (isPvP)
            {
                return new ModelsSnapshot
                {
                    TimelineEvents = events,
                    DomainEvents = trackEvents,
                    OAGauge = oagauge,
                };
            }
            return new ModelsSnapshot
            {
                TimelineEvents = events,
                DomainEvents = trackEvents,
                OAGauge = oagauge,
                DropGoldMap = dropGoldMap,
                DropItemMap = dropItemMap,
            };
        }
    }
}
