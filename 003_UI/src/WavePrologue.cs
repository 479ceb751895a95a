/*
 * Sets up one battle wave: it builds party models from initialization data, spawns an avatar and
 * battle unit per occupied slot, places them in formation, and runs either the opening or the
 * wave-transition presentation. Initialize is the entry point and sets IsInitialized at its end,
 * whereas IsEnd turns true only when the merged animation-and-BGM stream completes. Subscriptions
 * made during Initialize go into one CompositeDisposable that WaveFinalize disposes.
 * WaveProgressType.Start builds both parties' units and the battle UI; other types rebuild only
 * the enemy units and play the move-wave animation. PlayerFormation and EnemyFormation are read
 * during Initialize, so they should hold their values before it is called.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Battle;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Components.Camera;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Timeline;
using BattleStage.Scripts.Sound;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Debug = UnityEngine.Debug;
using Avatar = BattleStage.Scripts.Avatar.Avatar;

/// <summary>
/// ウェーブ
/// </summary>
public class WavePrologue : IWave
{
    private readonly CameraSequence _cameraSequence;
    private BackGroundViewModel _backGroundViewModel;
    private bool _isInitialized;
    private bool _isEnd;
    /// <summary>
    /// Start marks the first wave and selects the opening branch throughout Initialize and
    /// InitializeBattleUnits.
    /// </summary>
    private readonly WaveProgressType _waveProgressType;

    /// <summary>
    /// 味方パーティの情報
    /// </summary>
    private BattleInitializeParty _playerPartyData;

    /// <summary>
    /// Read only on a Start wave, because player units are built only then.
    /// </summary>
    public PartyController.FormationSpec PlayerFormation;

    /// <summary>
    /// 敵パーティの情報
    /// </summary>
    private BattleInitializeParty _enemyPartyData;

    public PartyController.FormationSpec EnemyFormation;

    /// <summary>
    /// Holds the camera, enemy-reveal and animation subscriptions until WaveFinalize disposes them.
    /// </summary>
    private CompositeDisposable _subscriptions;
    private readonly int _maxWaveCount;
    private readonly bool _isBoss;
    private readonly string _bgm;

    /// <summary>
    /// ウェーブの初期化
    /// </summary>
    public WavePrologue(
        BattleInitializeParty playerParty,
        BattleInitializeParty enemyParty,
        CameraSequence cameraSequence,
        int maxWaveCount,
        bool isBoss,
        WaveProgressType type = WaveProgressType.Continue,
        string bgm = "")
    {
        // The constructor only stores its arguments; no scene or model work happens until
        // Initialize.
        _playerPartyData = playerParty;
        _enemyPartyData = enemyParty;
        _maxWaveCount = maxWaveCount;
        _isBoss = isBoss;
        _waveProgressType = type;
        _cameraSequence = cameraSequence;
        _subscriptions = new CompositeDisposable();
        _bgm = bgm;
    }

    /// <summary>
    /// 最初のパーティのデータ
    /// </summary>
    public BattleInitializeParty EnemyPartyData
    {
        get { return _enemyPartyData; }
    }

    /// <summary>
    /// キャラクターの初期化
    /// </summary>
    private void InitializeCharacterUnits(BattleInitializeParty partyData, bool isEnemy)
    {
        // For a null or out-of-range party no Set call is made, so the model keeps whatever party
        // that side already had.
        if (!ExsistPartyData(partyData))
        {
            return;
        }

        var battleController = BattleController.Instance;
        var model = battleController.Model;
        // Empty slots become null entries, keeping each unit at its slot position.
        var party = partyData.PartyMembers.Select(x => x?.CharacterUnit);
        if (isEnemy)
        {
            model.SetEnemyParty(new EnemyParty(party, partyData.OracleAssist));
        }
        else
        {
            model.SetPlayerParty(new PlayerParty(party, partyData.OracleAssist));
        }
    }

    /// <summary>
    /// パーティデータがあるかどうかを判定します。（キャラが一人もいない場合はパーティ無しと判定する。）
    /// </summary>
    /// <param name="partyData"></param>
    /// <returns></returns>
    private static bool ExsistPartyData(BattleInitializeParty partyData)
    {
        if (partyData == null)
        {
            return false;
        }

        // パーティメンバ数がゼロ以下、もしくは最大値を超えている場合はパーティ無し
        var unitCount = partyData.PartyMembers.Count(x => x != null);
        // Valid counts are 1 to 6 non-null members; for example 3 members plus 3 null slots count
        // as 3 and pass, while 0 or 7 fail.
        return unitCount > 0 && !(unitCount > 6);
    }

    /// <summary>
    /// バトルのユニットの初期化
    /// </summary>
    private void InitializeBattleUnits(Party partyModel)
    {
        var isEnemy = partyModel is EnemyParty;
        // Player units are built only on a Start wave and later waves keep them; enemy units are
        // rebuilt for every wave.
        if (partyModel == null || (!isEnemy && _waveProgressType != WaveProgressType.Start))
        {
            return;
        }

        var units = new List<BattleUnit>(PartyController.MaxPartyMemberCount);
        // Visits six slots and adds null for empty ones, so list index matches slot index for
        // SetBattleUnit.
        Enumerable.Range(0, 6).Foreach(i =>
        {
            var model = partyModel[i];
            if (model == null)
            {
                units.Add(null);
                return;
            }

            var resourceID = model.MasterData.ResourceID;
            var avatar = this.CreateAvatar(resourceID.Value);
            var battleUnit = CreateBattleUnit(avatar);
            battleUnit.AttachModel(model);
            InitializeBattleUnit(battleUnit, resourceID, isEnemy);
            units.Add(battleUnit);
        });

        // パーティ, フォーメーションのセット
        var partyController = isEnemy
            ? BattleController.Instance.EnemyPartyController
            : BattleController.Instance.PlayerPartyController;
        partyController.SetBattleUnit(units, isEnemy);
        var formation = isEnemy ? this.EnemyFormation : this.PlayerFormation;
        partyController.SetFormation(formation, isEnemy);
    }

    /// <summary>
    /// アバター
    /// </summary>
    private BattleUnit CreateBattleUnit(Avatar avatar)
    {
        // The avatar is parented under a fresh unit prefab instance and its voice data is
        // registered for the unit.
        var gameObject = Object.Instantiate(BattleController.Instance.UnitPrefab);
        var unit = gameObject.GetComponent<BattleUnit>();
        avatar.transform.SetParent(gameObject.transform);
        unit.Avater = avatar;
        BattleVoiceJudgment.Instance.AddVoiceData(unit, avatar.VoiceSetting);
        return unit;
    }

    /// <summary>
    /// バトルのユニットを初期化する。
    /// </summary>
    private void InitializeBattleUnit(BattleUnit unit, ResourceID resourceID, bool isEnemy)
    {
        unit.ResourceID = resourceID.Value;
        // The lambda reads unit.VoicePlayer when the false value arrives, so it uses the player
        // assigned further down; the subscription ends with the unit.
        unit.ApplyUiDeadStateObservable
            .Where(x => !x)
            .Subscribe(_ => { unit.VoicePlayer.Play(VoiceType.Death); })
            .AddTo(unit);

        unit.Avater.WaitingMotion.PlayWaitMotion();
        // ボイス関連の初期化
        unit.VoicePlayer = new VoicePlayer(unit.Avater.VoiceSetting, unit.UnitID);
        // Voice and sound effect subscriptions are tied to the avatar's lifetime, not the unit's.
        unit.Avater.OnNotifyVoiceEventAsObservable().Subscribe(unit.VoicePlayer.Play).AddTo(unit.Avater);

        // サウンドエフェクト関連の初期化
        unit.SoundEffectPlayer = new SoundEffectPlayer(unit.Avater.SoundEffectSetting);
        unit.Avater.OnNotifySoundEffectEventAsObservable().Subscribe(unit.SoundEffectPlayer.Play).AddTo(unit.Avater);

        BattleController.Instance.UIView.CreateBattleStatusFlyText(unit.Avater.gameObject,
            unit.ApplyStatusAsObservable());

        // Enemies and reserve units start hidden; ShowEnemy later reveals the non-reserve enemies.
        var isVisible = !isEnemy && !unit.IsReserve;
        unit.Avater.IsVisible.Value = isVisible;
    }

    private Avatar CreateAvatar(string resouceId)
    {
        var gameObject = Object.Instantiate(BattleController.Instance.AvatarPrefab(resouceId));
        var scale = 0.0055f;
        // Applies the same scale on all three axes.
        gameObject.transform.localScale = new Vector3(scale, scale, scale);
        return gameObject.GetComponent<Avatar>();
    }

    public bool IsInitialized
    {
        get { return _isInitialized; }
    }

    public bool IsEnd
    {
        get { return _isEnd; }
    }

    public void ResetEnd()
    {
        // Clears the end flag so the caller can wait for it again.
        _isEnd = false;
    }

    public void Initialize()
    {
        Debug.Log(this + "::Initialize()");

        // The displayed turn count is the director's current turn plus one.
        BattleController.Instance.UpdateTurnCount(ModelRoot.Director.CurrentTurn + 1);

        InitializeCharacterUnits(_playerPartyData, false);
        InitializeCharacterUnits(_enemyPartyData, true);
        TimelineModel.InitializeOnWaveBegin(_waveProgressType == WaveProgressType.Start);
        // Bad effects are cleared from every player unit at the start of each wave.
        ModelRoot.Instance.PlayerParty.GetAllUnits().Foreach(unit =>
        {
            unit.DeleteBadEffects();
        });

        if (_waveProgressType == WaveProgressType.Start)
        {
            // On the first wave of PvE and Tutorial battles both party controller objects are
            // deactivated; nothing here reactivates them.
            if (BattleController.Instance.Type == BattleType.PvE ||
               BattleController.Instance.Type == BattleType.Tutorial)
            {
                BattleController.Instance.PlayerPartyController.gameObject.SetActive(false);
                BattleController.Instance.EnemyPartyController.gameObject.SetActive(false);
            }
        }
        // This subscription is not added to _subscriptions, so WaveFinalize does not end it.
        new IntervalPhaseProcessor().BuildAndRunAnimation().Subscribe();
        InitializeBattleUnits(ModelRoot.Instance.PlayerParty);
        InitializeBattleUnits(ModelRoot.Instance.EnemyParty);

        var battleTimelineDataList = TimelineModel.Instance.GetSnapshot()
            .Select(x => (BattleTimelineData) x)
            .ToList();
        BattleController.Instance.BattleTimelineViewModel.ApplyEvents(battleTimelineDataList);

        ShowEnemy();

        // Every wave-update notification moves the camera until WaveFinalize disposes the
        // subscription.
        AnimationRouter.GetInstance().UpdateWaveAsObservable.Subscribe(_ =>
        {
            _cameraSequence.MoveWave();
        }).AddTo(_subscriptions);
        // 序盤で実行する演出
        if (_waveProgressType == WaveProgressType.Start)
        {
            // Runs in order: background setup, the battle start animation, the start voice once
            // that animation completes, then the fight animation.
            var animation = _cameraSequence
                .InitBackGround()
                .ContinueWith(BattleController.Instance.UIView.PlayBattleStartAnimation(_maxWaveCount, _isBoss))
                .DoOnCompleted(PlayBattleStartVoice)
                .ContinueWith(BattleController.Instance.UIView.PlayFightAnimation());

            // BGMのロードの完了は待たず再生
            var animationWithBGM = Observable.Merge(
                animation,
                PlayBGM());

            animationWithBGM
                .DoOnCompleted(() =>
                {
                    _isEnd = true;
                })
                .Subscribe()
                .AddTo(_subscriptions);

            // The battle UI controls are created only on the first wave.
            BattleController.Instance.InputController.CreateOracleAssistButton();
            BattleController.Instance.InputController.AllCreateUnitStatus();
            BattleController.Instance.InputController.CreateSkillButton();
            BattleController.Instance.InputController.CreateBattleHeaderUiBase();
            BattleController.Instance.InputController.CreateBattlePauseButton();
            BattleController.Instance.InputController.CreateBattleTurnText();
        }
        else
        {
            PlayWaveMoveVoice();
            // 中盤で実行する演出
            var animation = BattleController.Instance.UIView.PlayMoveWaveAnimation(_isBoss);

            // BGMのロードの完了は待たず再生
            var animationWithBGM = Observable.Merge(
                animation,
                PlayBGM());

            animationWithBGM
                .DoOnCompleted(() =>
                {
                    _isEnd = true;
                })
                .Subscribe()
                .AddTo(_subscriptions);

            // Later waves refresh the existing player status icons and create status displays for
            // the new enemies.
            BattleController.Instance.PlayerPartyController.ForeachSlot((unit, i) => unit.UpdateUnitStatusIcon(), true);
            BattleController.Instance.InputController.EnemyCreateUnitStatus();
        }

        _isInitialized = true;
    }

    private void ShowEnemy()
    {
        // The first of the three notifications completes the stream through Take(1), and the
        // completion handler reveals every non-reserve enemy; if none arrives before WaveFinalize,
        // enemies stay hidden.
        AnimationRouter.GetInstance().AppearanceBattlePveNormalAsObservable
            .Merge(
                AnimationRouter.GetInstance().AppearanceBattlePvpNormalAsObservable,
                AnimationRouter.GetInstance().UpdateWaveAsObservable)
            .Take(1)
            .Subscribe(_ =>
            {
            }, () =>
            {
                foreach (var blockUnit in BattleController.Instance.EnemyPartyController.GetBattleUnits()
                    .Where(x => !x.IsReserve))
                {
                    blockUnit.Avater.IsVisible.Value = true;
                }
            }).AddTo(_subscriptions);
    }

    protected virtual void PlayBattleStartVoice()
    {
        var battleUnit = BattleController.Instance.PlayerPartyController.GetBattleUnits().RandomForView();
        battleUnit.VoicePlayer.Play(VoiceType.BattleStart);
    }

    private void PlayWaveMoveVoice()
    {
        // Only units whose Exists is true can voice the next-wave line, while the start voice
        // picks from all player units.
        var battleUnit = BattleController.Instance.PlayerPartyController.GetBattleUnits().Where(x => x.Exists).RandomForView();
        battleUnit.VoicePlayer.Play(VoiceType.NextWave);
    }

    private IObservable<Unit> PlayBGM()
    {
        // With no BGM name the stream completes at once, so the merge waits only for the
        // animation.
        if (_bgm.IsNullOrEmpty())
        {
            return Observable.Empty<Unit>();
        }

        // A load error is logged and then treated as success with one value and completion, so a
        // failed BGM never stops IsEnd from being set.
        return Observable.Create<Unit>(observer =>
        {
            //再生するBgmを決定する
            BgmSoundLoader.LoadBattleBGM(_bgm)
                .Subscribe(x =>
                {
                    SoundPlayer.Instance.PlayBgm(x);
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                },ex =>
                {
                    Debug.LogError(ex.Message);
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                }
                );

            return Disposable.Empty;
        });
    }

    /// <summary>
    /// 終了処理
    /// </summary>
    public void WaveFinalize()
    {
        Debug.Log(this + "::WaveFinalize()");
        // subscriptionの解放
        _subscriptions.Dispose();
    }

    /// <summary>
    /// 生成中に時間を進める場合の
    /// </summary>
    public void Update()
    {
    }

    /// <summary>
    /// 味方パーティのオラクルアシスト
    /// </summary>
    public OracleAssist PlayerOracleAssist
    {
        // Reads straight from the stored initialization data, not from the party model built in
        // Initialize.
        get { return this._playerPartyData.OracleAssist; }
    }
}
