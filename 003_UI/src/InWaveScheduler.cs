/*
 * Runs one battle wave frame by frame through IWave: Initialize wires camera and animation events,
 * then Update starts the battle on its first call. Each later Update waits for the in-wave action,
 * the interval animation and the timeline animation to finish. It then resets the unit views and
 * either runs a pending non-skill PhaseTask or advances the TurnSituation phase and acts on it.
 * Phase handlers push PhaseTasks into the ActionScheduler and run them with ProcessPhase, and
 * interrupts raised by InWaveAction land in the same scheduler. The oracle assist queue is filled
 * while phases are checked and drained in the OracleAssist phase. WaveFinalize ends the
 * subscriptions this object owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Components.Camera;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Common;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Events;
using BattleStage.Scripts.Domain.Models.Timeline;
using UnityEngine;
using UniRx;
using BattleStage.Scripts.Controller;
using Program.Scripts.Domains.Battle;
using Vexe.Runtime.Extensions;

public class InWaveScheduler : IWave
{
    /// <summary>
    /// Owns the interrupt subscription and the BattleAvatarActionController; WaveFinalize disposes
    /// both.
    /// </summary>
    private readonly UniRx.CompositeDisposable _compositeDisposable;

    private readonly InWaveAction _inwaveAction;

    /// <summary>
    /// True while an IntervalPhaseProcessor animation runs; it blocks Update and prevents
    /// overlapping interval animations.
    /// </summary>
    private bool _isIntervalPlaying = false;

    private ActionScheduler _scheduler;

    private bool _isInitialized = false;

    /// <summary>
    /// Parties that may use oracle assist, queued with the player first; each OracleAssist phase
    /// takes one.
    /// </summary>
    private readonly Queue<Party> _useOracleAssistPartyList;

    private TimelineModel _timeline { get { return TimelineModel.Instance; } }

    public bool IsStart { get; private set; }

    public CameraSequence CameraSequence { get; private set; }

    public BattleAvatarActionController BattleAvatarActionController { get; private set; }

    /// <summary>
    /// シーケンスの初期化が終わっているか
    /// </summary>
    public bool IsInitialized
    {
        get { return _isInitialized; }
    }
    /// <summary>
    /// Also waits for the in-wave action to finish, so the wave does not end during the last
    /// action.
    /// </summary>
    public bool IsEnd
    {
        get
        {
            return _isFinishBattle  // battle終了判定
                && _inwaveAction.IsDone; // inwaveアクション終了判定
        }
    }

    /// <summary>
    /// The battle counts as finished when either party is wiped out or the BattleController reports
    /// time up.
    /// </summary>
    private bool _isFinishBattle
    {
        get
        {
            return IsPlayerPartyDead
                   || IsEnemyPartyDead
                   || SingletonMonoBehaviour<BattleController>.Instance.IsTimeUp;
        }
    }

    /// <summary>
    /// 自分のパーティーが全滅したか
    /// </summary>
    public bool IsPlayerPartyDead
    {
        get { return !PlayerParty.Exists; }
    }

    /// <summary>
    /// 相手のパーティーが全滅したか
    /// </summary>
    public bool IsEnemyPartyDead
    {
        get { return !EnemyParty.Exists; }
    }

    /// <summary>
    /// バトルに勝ったかどうか
    /// 敵が全滅した場合。タイムアップ時の残HPが多い等
    /// </summary>
    public bool IsWin
    {
        get
        {
            if (IsEnd == false)
            {
                return false;
            }
            if (SingletonMonoBehaviour<BattleController>.Instance.Type == BattleType.PvP)
            {
                return PvpDecision();
            }
            else
            {
                return PvEDecision();
            }
        }
    }

    /// <summary>
    /// PvE rule: a win on the final wave when the enemy is wiped out, and otherwise a win whenever
    /// the player party still exists.
    /// </summary>
    private bool PvEDecision()
    {
        // 最終waveで敵が死亡していたか
        if (SingletonMonoBehaviour<BattleController>.Instance.IsFinalWave & IsEnemyPartyDead)
        {
            return true;
        }
        // 自分の敗北条件が満たされていなかったか_isPlyaerPartyDead
        // センゴクサガシナリオ コラボクエスト、聖遺物クエスト、チュートリアルでの制限時間オーバーがここに含まれる
        if (IsPlayerPartyDead == false)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// PvP rule: enemy wiped out wins, player wiped out loses, and at time up the HP ratios decide.
    /// </summary>
    private bool PvpDecision()
    {
        if (IsEnemyPartyDead)
        {
            return true;
        }
        if (IsPlayerPartyDead)
        {
            return false;
        }

        // 制限時間オーバー時はHP判定　引き分けは負け判定とする
        if (SingletonMonoBehaviour<BattleController>.Instance.IsTimeUp)
        {
            // Time-up ratio comparison: the player loses ties, e.g. 300/600 against 500/1000 is 0.5
            // against 0.5, a loss. A party with TotalMaxHP of zero gives NaN or infinity, and any
            // comparison with NaN is false.
            return ((float)PlayerParty.TotalHP / (float)PlayerParty.TotalMaxHP) > ((float)EnemyParty.TotalHP / (float)EnemyParty.TotalMaxHP);
        }
        return false;
    }

    private PlayerParty PlayerParty { get { return SingletonMonoBehaviour<BattleController>.Instance.Model.PlayerParty; } }

    private EnemyParty EnemyParty { get { return SingletonMonoBehaviour<BattleController>.Instance.Model.EnemyParty; } }

    private SuddenAttackUnitSelector SuddenAttackUnitSelector { get; set; }

    // 神降臨ボタンを押したというだけでなく、
    // Auto操作の場合はラウンド中のオラクルアシストボタンを無効にしていても早期に神降臨が発動するようにしたのでボタンを押していなくても予約された状態が起こる。
    private bool ReserveOracleAssist =>
        SingletonMonoBehaviour<BattleController>.Instance.BattleOptionModel.EnableAuto.Property.Value == true
        || SingletonMonoBehaviour<BattleController>.Instance.InputController.OracleAssistButtonIsReserved == true;

    public InWaveScheduler(bool isFinalWave, CameraSequence cameraSequence)
    {
        _compositeDisposable = new UniRx.CompositeDisposable();

        _scheduler = new ActionScheduler();
        _inwaveAction = new InWaveAction();
        // Interrupt phases from InWaveAction go into the scheduler, so Update runs them through
        // ExistExtraPhase and ProcessPhase before the turn advances.
        _inwaveAction.InterruptEventAsObservable().Subscribe(_scheduler.AddPhase).AddTo(_compositeDisposable);
        CameraSequence = cameraSequence;
        _useOracleAssistPartyList = new Queue<Party>();
    }

    /// <summary>
    /// 全ユニットのActionスロットイイベントを登録
    /// </summary>
    private void InitialAllUnitSubscribe()
    {
        // Each unit is converted to its BattleUnit through ToBattleUnit before its camera and
        // animation events are wired.
        var playerUnits = PlayerParty.GetAllUnits().Select(x => x.ToBattleUnit());
        var enemyUnits = EnemyParty.GetAllUnits().Select(x => x.ToBattleUnit());
        foreach (var battleUnit in playerUnits)
        {
            // Zoomイベントの購読開始
            InitialCameraSubscribe(battleUnit);
            // animationイベントの購読開始
            InitialAnimationSubscribe(battleUnit);
        }
        foreach (var battleUnit in enemyUnits)
        {
            // Zoomイベントの購読開始
            InitialCameraSubscribe(battleUnit);
            // animationイベントの購読開始
            InitialAnimationSubscribe(battleUnit);
        }
    }

    private void InitialCameraSubscribe(BattleUnit battleUnit)
    {
        var avater = battleUnit.Avater;
        // These subscriptions belong to the unit's own disposable, not to _compositeDisposable, so
        // WaveFinalize leaves them alive until the next clear.
        battleUnit.CameraCompositeDisposable.Clear();  // zoomイベントの重複購読防止
        avater.OnCameraTargetZoomSubject()
            .Subscribe(zoomData =>
            {
                CameraTargetZoomAction(zoomData, battleUnit);
            })
            .AddTo(battleUnit.CameraCompositeDisposable);
        avater.OnCameraQuakeSubject()
            .Subscribe(ActionCameraQuake)
            .AddTo(battleUnit.CameraCompositeDisposable);
    }

    private void ActionCameraQuake(AvatarCameraQuakeAction quakeData)
    {
        CameraSequence.Quake(quakeData);
    }

    private void CameraTargetZoomAction(AvatarCameraTargetZoomAction zoomData, BattleUnit battleUnit)
    {
        // The zoom target is resolved relative to the unit that raised the event and set on
        // zoomData before the zoom starts.
        var targetObject = zoomData.TargetType.ToTargetObject(battleUnit);

        zoomData.SetTargetObject(targetObject);
        CameraSequence.TargetZoom(zoomData, BattleStage.Scripts.Components.Camera.ZoomAnimation.ZoomAnimationType.Constant);
    }

    private void InitialAnimationSubscribe(BattleUnit battleUnit)
    {
        // Requires BattleAvatarActionController, which Initialize creates before it subscribes the
        // units.
        BattleAvatarActionController.SetAction(battleUnit);
    }

    public void Initialize()
    {
        Debug.Log(ToString() + "::Initialize()");

        // Must come before InitialAllUnitSubscribe, which passes every unit to this controller.
        BattleAvatarActionController = new BattleAvatarActionController();
        BattleAvatarActionController.AddTo(_compositeDisposable);

        InitialAllUnitSubscribe();
        CameraSequence.InitBattle();
        _isInitialized = true;
    }

    public void WaveFinalize()
    {
        Debug.Log(ToString() + "::WaveFinalize()");

        // Refreshes the player party's auto skills and ends the current TurnSituation at once,
        // before the subscriptions are disposed.
        PlayerParty.RefreshAutoSkill();
        TurnSituation.Current.EndImmediatly();
        _compositeDisposable.Dispose();
    }

    /// <summary>
    /// 初回行動時のUpdate時処理
    /// </summary>
    private void OnUpdateStarted()
    {
        var totalUnits = new List<CharacterUnit>();
        totalUnits.AddRange(PlayerParty.GetAllUnits());
        totalUnits.AddRange(EnemyParty.GetAllUnits());
        // Built once, at battle start, from every unit of both parties; CheckSuddenAttackEvent
        // uses it on turn 1.
        SuddenAttackUnitSelector = new SuddenAttackUnitSelector(totalUnits);

        // Auto skills of both parties are invoked before the Director starts the battle with this
        // scheduler.
        PlayerParty.InvokeAutoSkills();
        EnemyParty.InvokeAutoSkills();

        ModelRoot.Director.BattleStart(_scheduler);

        // Fires the deployed event for units their party reports as deployed. It runs after
        // BattleStart so that listeners see a started battle.
        totalUnits.Where(u => u.FellowParty.IsDeployied(u))
            .Foreach(u => EventCenter.Fire(new Event_UnitDeployed(u, false)));
    }

    public void Update()
    {
        if (!IsStart)
        {
            IsStart = true;
            // The first Update call starts the battle, and the same frame goes on to the animation
            // check.
            OnUpdateStarted();
        }
        // Until every animation and the in-wave action are done, the frame does nothing more.
        if (!IsDonePhaseAnimation()) return;

        // Set true between actions; ProcessPhase sets it false again whenever it runs a task.
        SingletonMonoBehaviour<BattleController>.Instance.BattleTimelineViewModel.IsInWaveActionDone = true;
        // 敵のActionを検知してズームアウトしていた場合は戻してあげる.
        CameraSequence.InitBattle();

        if (BattleAvatarActionController != null && BattleAvatarActionController.IsAction)
        {
            // キャラクターのアクション実行行動終了待ち.
            ResetBattleAction();
        }
        else
        {
            // 状態変化終了待ち.
            ResetBattleUnitParams();
        }

        // Pending non-skill tasks such as interrupts or sub-unit swaps run before the turn phase
        // advances.
        if (ExistExtraPhase())
        {
            ProcessPhase();
        }
        else
        {
            var phase = ProceedNextPhase();
            DoPhaseAction(phase);
        }
    }

    private bool IsDonePhaseAnimation()
    {
        return _inwaveAction.IsDone
               && _isIntervalPlaying == false
               && SingletonMonoBehaviour<BattleController>.Instance.BattleTimelineViewModel.IsPlayAnimation == false;
    }

    private bool IsExistsTurnAction()
    {
        return _timeline.PeekNext() != null;
    }

    /// <summary>
    /// スケジューラが実行すべきRTゲージアクション系のフェイズ以外にフェイズがあるか
    /// </summary>
    private bool ExistExtraPhase()
    {
        // SKILL tasks are ignored here, so only interrupt-style tasks hold back the next phase.
        return _scheduler.GetAll().Any(x => x.EventType != PhaseTask.PhaseTaskType.SKILL);
    }

    /// <summary>
    /// TurnSituation内のフェイズ状態を進める
    /// </summary>
    /// <returns></returns>
    private BattlePhase ProceedNextPhase()
    {
        // With no current turn, or after EndTurn, the Director starts the next turn.
        if (TurnSituation.Current == null || TurnSituation.Current.Phase == BattlePhase.EndTurn)
        {
            ModelRoot.Director.NextTurn();
        }
        else if (TurnSituation.Current.Phase.IsOracleAssistCheckPhase() && CheckAndPrepareOracleAssistTask())
        {
            TurnSituation.Current.ProceedToOracleAssistPhase();
        }
        else
        {
            TurnSituation.Current.ProceedPhase();
        }
        return TurnSituation.Current.Phase;
    }

    /// <summary>
    /// Guarded so that at most one interval animation runs at a time.
    /// </summary>
    private void PlayIntervalTask()
    {
        if (_isIntervalPlaying)
        {
            return;
        }
        _isIntervalPlaying = true;

        var intervalPhaseProcessor = new IntervalPhaseProcessor();
          // The flag clears when the animation sequence completes, and IsDonePhaseAnimation waits
          // for that.
          intervalPhaseProcessor
            .BuildAndRunAnimation()
            .Subscribe(
                _ => { },
                () => { _isIntervalPlaying = false; }
            );
    }

    /// <summary>
    /// Runs the next scheduled task, removes it and then checks for sub-unit swaps; with an empty
    /// scheduler it does nothing.
    /// </summary>
    private void ProcessPhase()
    {
        if (_scheduler.IsEmpty)
        {
            return;
        }
        var phaseTask = _scheduler.PeekNext();

        _inwaveAction.Do(phaseTask);
        // The interrupt notification is sent only while the current skill situation is active.
        if (!TurnSituation.Current.CurrentSkillSitutation.Inactivated)
        {
            SingletonMonoBehaviour<BattleController>.Instance.NotifyOccurrenceInterruputAttack(phaseTask.EventType);
        }
        _scheduler.Remove(phaseTask);

        // サブ機体チェック
        CheckJoinSubunit();
        // Marks an in-wave action as running; Update sets it true again once all animations
        // finish.
        SingletonMonoBehaviour<BattleController>.Instance.BattleTimelineViewModel.IsInWaveActionDone = false;
    }

    // turnPhaseとそのフェイズで行うことが1対1
    private void DoPhaseAction(BattlePhase phase)
    {
        switch (phase)
        {
            case BattlePhase.StandBy:
                DoStandByPhase();
                break;
            case BattlePhase.BeginTurn:
                DoBeginTurnPhase();
                break;
            case BattlePhase.SuddenAttack:
                DoSuddenAttackPhase();
                break;
            case BattlePhase.MainTurnAction:
                DoTurnActionPhase();
                break;
            case BattlePhase.CounterAttack:
                DoCounterAttackPhase();
                break;
            case BattlePhase.AdditionalAttack:
                DoAdditionalAttackPhase();
                break;
            case BattlePhase.OracleAssist:
                DoOracleAssistPhase();
                break;
            case BattlePhase.EndTurn:
                DoEndTurnPhase();
                break;
            default:
                Debug.LogError("対応していないPhaseType");
                break;
        }
    }

    /// <summary>
    /// 行動開始前フェイズ
    /// </summary>
    private void DoStandByPhase()
    {
        
    }

    /// <summary>
    /// ターン開始時の効果発動待機
    /// </summary>
    private void DoBeginTurnPhase()
    {
        SingletonMonoBehaviour<BattleController>.Instance.InputController.UpdateRecastTurns();

        SingletonMonoBehaviour<BattleController>.Instance.UpdateTurnCount(ModelRoot.Director.CurrentTurn);
        EventCenter.Fire(new Event_TurnBegin(TurnSituation.Current));
        // 対象の付与効果を時間が経過したとして処理する.
        TurnSituation.Current.UpdateExtraStatusOnTurnBegining();
        // 効果発動時のアニメーションを再生する.
        PlayIntervalTask();
    }

    /// <summary>
    /// バトル開幕時の不意打ち攻撃待機
    /// </summary>
    private void DoSuddenAttackPhase()
    {
        // A task is processed only when the check scheduled one; otherwise the phase passes with
        // no action, and the next Update advances it.
        if (CheckSuddenAttackEvent())
        {
            ProcessPhase();
        }
    }

    /// <summary>
    /// 行動開始
    /// </summary>
    private void DoTurnActionPhase()
    {
        //TimelineModelから棄却を行う
        ITimelineItem timline = _timeline.Dequeue();

        // 時間が満たされてからActionを起こすようにScheduleを起こす (特殊アクションを割り込めるようにする)
        _scheduler.AddPhase(new PhaseTask(PhaseTask.PhaseTaskType.SKILL, timline.Unit, null));

        ProcessPhase();
    }

    /// <summary>
    /// 応戦の発動確認
    /// </summary>
    private void DoCounterAttackPhase()
    {
        // Runs a task only when CheckCounterAttackEvent scheduled one.
        if (CheckCounterAttackEvent())
        {
            ProcessPhase();
        }
    }

    /// <summary>
    /// 追撃の発動確認
    /// </summary>
    private void DoAdditionalAttackPhase()
    {
        // Runs a task only when the additional-attack lottery scheduled one.
        if (CheckAdditionalAttackEvent())
        {
            ProcessPhase();
        }
    }

    /// <summary>
    /// オラクルアシスト行動
    /// </summary>
    private void DoOracleAssistPhase()
    {
        // Not empty at this point: the phase is reached only after CheckAndPrepareOracleAssistTask
        // returned true, and each true result follows an enqueue.
        var useOracleAssistParty = _useOracleAssistPartyList.Dequeue();
        // The party's slot is reset before its leader's BURST task is scheduled and run.
        useOracleAssistParty.OracleAssistSlot.Reset();
        _scheduler.AddPhase(new PhaseTask(PhaseTask.PhaseTaskType.BURST, useOracleAssistParty.Leader, null));

        ProcessPhase();
    }

    /// <summary>
    /// ターン終了前
    /// </summary>
    private void DoEndTurnPhase()
    {
        TurnSituation.Current.UpdateExtraStatusOnTurnBegining(); //仕様書に記載がないが、長生き防止のために休止での更新エフェクト抜けを回避.
        EventCenter.Fire(new Event_BeforeTurnEnd(TurnSituation.Current));

        PlayIntervalTask();
    }

    private void CheckJoinSubunit()
    {
        // Each party adds at most one SUB_UNIT task per call, for the first unit it can swap in.
        if (PlayerParty.ShouldExchangeSlot)
        {
            var exchangeableUnit = PlayerParty.ExchangeableUnits.FirstOrDefault();
            _scheduler.AddPhase(new PhaseTask(PhaseTask.PhaseTaskType.SUB_UNIT, exchangeableUnit, null));
        }

        if (EnemyParty.ShouldExchangeSlot)
        {
            var exchangeableUnit = EnemyParty.ExchangeableUnits.FirstOrDefault();
            _scheduler.AddPhase(new PhaseTask(PhaseTask.PhaseTaskType.SUB_UNIT, exchangeableUnit, null));
        }
    }

    /// <summary>
    /// 不意打ち攻撃キャラクターの有無を調べる
    /// </summary>
    /// <returns></returns>
    private bool CheckSuddenAttackEvent()
    {
        // Sudden attacks are checked only on the first turn.
        if (TurnSituation.Current.Turn == 1)
        {
            // Select returns null when no unit qualifies, and then no task is added.
            var unit = SuddenAttackUnitSelector.Select();
            if (unit != null)
            {
                _scheduler.AddPhase(new PhaseTask(PhaseTask.PhaseTaskType.SUDDEN_ATTACK, unit, null));
                return true;
            }
        }
        return false;
    }

    private bool CheckCounterAttackEvent()
    {
        // The target chosen by CounterJudge for the current turn action counterattacks, with that
        // action's Operator passed along as the task's third argument.
        var counterJudge = new CounterJudge();
        var active = TurnSituation.Current.TurnAction;
        var counterTarget = counterJudge.Judge(active);
        if (counterTarget != null)
        {
            var counterAI = new PhaseTask(PhaseTask.PhaseTaskType.COUNTERATTACK, counterTarget, active.Operator);
            _scheduler.AddPhase(counterAI);
            return true;
        }
        return false;
    }

    private bool CheckAdditionalAttackEvent()
    {
        var active = TurnSituation.Current.TurnAction;
        // There is no additional attack when the acting unit is missing or no longer exists.
        if (active.Operator == null || active.Operator.Exists != true)
        {
            return false;
        }

        if (active.SkillProcessDataSet == null)
        {
            Debug.LogError("メインアクションの効果データがありません");
            return false;
        }
        // Only a main action with at least one damage effect can trigger an additional attack.
        var hasDamage = active.SkillProcessDataSet.Any(x => x.EffectSet.Category == Category.Damage);

        if (hasDamage)
        {
            // The lottery is drawn with the acting unit's AdditionalAttackRate; on success that
            // unit acts again.
            var isLottery = BattleHelper.ExecModelLottery((float)active.Operator.Status.AdditionalAttackRate);

            if (isLottery)
            {
                var phaseTask = new PhaseTask(PhaseTask.PhaseTaskType.ADDITIONALATTACK, active.Operator, null);
                _scheduler.AddPhase(phaseTask);
                return true;
            }
        }
        return false;
    }

    private void JoinOracleAssistEvent(bool isEnemy)
    {
        // The cast to Party gives the conditional expression a common type for the two party
        // classes.
        Party targetParty = isEnemy ? (Party)EnemyParty : PlayerParty;

        // Skips parties whose slot is not ready yet, so the queue holds only parties able to act.
        if (targetParty.OracleAssistSlot.CanUseOracleAssist == false)
        {
            Debug.Log($"isEnemy = {isEnemy} : オラクルアシストはまだ使えません");
            return;
        }

        _useOracleAssistPartyList.Enqueue(targetParty);
    }

    /// <summary>
    /// オラクルアシストフェーズに遷移するかどうかをチェックし、必要な準備を行う
    /// true: 遷移する
    /// false: 遷移しない
    /// </summary>
    /// <returns></returns>
    private bool CheckAndPrepareOracleAssistTask()
    {
        // A finished battle never enters the oracle assist phase, and nothing is queued.
        if (_isFinishBattle)
        {
            return false;
        }

        // The player qualifies only when the slot is usable and a use is reserved, either by the
        // button or by auto mode.
        var reverveOracleAssistForPlayer = PlayerParty.OracleAssistSlot.CanUseOracleAssist && ReserveOracleAssist;
        if (reverveOracleAssistForPlayer)
        {
            JoinOracleAssistEvent(isEnemy: false);
        }

        // Outside PvP only the player is considered. In PvP a ready enemy is queued after the
        // player: if both qualify, both are queued with the player first, and the result is true.
        if (SingletonMonoBehaviour<BattleController>.Instance.Type != BattleType.PvP)
        {
            return reverveOracleAssistForPlayer;
        }

        if (EnemyParty.OracleAssistSlot.CanUseOracleAssist)
        {
            JoinOracleAssistEvent(isEnemy: true);
            return true;
        }

        return reverveOracleAssistForPlayer;
    }

    /// <summary>
    /// キャラクターActionを実行するUpdate処理
    /// </summary>
    private void ResetBattleAction()
    {
        BattleAvatarActionController.Reset();
    }

    /// <summary>
    /// UnitParamsの静的情報を描画する
    /// </summary>
    private void ResetBattleUnitParams()
    {
        // Clears the target marker and puts the units of both parties back on the Avatar sorting
        // layer.
        var playerUnits = SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.GetBattleUnits();
        var enemyUnits = SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.GetBattleUnits();
        var battleUnits = playerUnits.Concat(enemyUnits).ToList();
        battleUnits.ForEach(unit =>
        {
            unit.BattleActionTargetType = BattleActionTargetType.None;
            unit.SortingLayer = "Avatar";
        });
    }

    public void ResetEnd()
    {
    }
}
