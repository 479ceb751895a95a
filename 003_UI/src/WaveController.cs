/*
 * Runs a battle's waves in list order on the battle controller object's per-frame update stream.
 * Frames pass only while _canUpdate holds. The first such frame initializes the first wave and
 * starts the assist preload, and each later frame updates the current wave and checks whether it
 * has ended. Ending a wave advances the index and initializes the next wave. Once the index passes
 * the list end, a value watcher raises the win. Losing, retiring and continuing toggle
 * _processingBattleEnd, which pauses updates, and the results go out through subjects.
 */
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models;
using Program.Scripts.Domains.Battle;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class WaveController
{
    private int _waveCount;
    /// <summary>
    /// _waveCount indexes the current wave; an index past the end means every wave is done.
    /// </summary>
    private System.Collections.Generic.List<IWave> _waveList = default(System.Collections.Generic.List<IWave>);

    private bool _processingBattleEnd;
    private bool _isInitialized;

    private Subject<Unit> _loseBattleSubject = default(Subject<Unit>);
    private Subject<Unit> _winBattleSubject = default(Subject<Unit>);
    /// <summary>
    /// Starts at false, and a new subscriber gets the current value at once.
    /// </summary>
    private readonly BehaviorSubject<bool> _isPlayEndBattlePerformanceSubject = new BehaviorSubject<bool>(false);

    public WaveController(GameObject battleControllerGameObject, System.Collections.Generic.List<IWave> waveList)
    {
        _waveCount = 0;
        _waveList = waveList;

        var common = battleControllerGameObject
            .UpdateAsObservable()
            .Where(_ => _canUpdate);

        // FirstOrDefault passes only the first frame that meets _canUpdate, so only the first wave
        // is initialized here; later waves are initialized in CompleteWave.
        common
            .FirstOrDefault()
            .Subscribe(_ =>
            {
                _nowWave.Initialize();
                StartPreloadingOracleAssistResources();
            })
            .AddTo(battleControllerGameObject);

        // Update and the end check wait until the current wave reports that it is initialized.
        common
            .Where(x => _nowWave.IsInitialized)
            .Subscribe(_ =>
            {
                _nowWave.Update();
                CheckEndWave();
            })
            .AddTo(battleControllerGameObject);

        // The watched value is checked every frame, and Where lets it through only when true; an
        // empty wave list never wins, because _validated stays false.
        battleControllerGameObject
            .ObserveEveryValueChanged(_ => _isCompleteAllWave)
            .Where(x => x)
            .Subscribe(_ => WinBattle())
            .AddTo(battleControllerGameObject);
    }

    public bool ProcessingBattleEnd
    {
        get { return _processingBattleEnd; }
    }

    private IWave _nowWave
    {
        get
        {
            if (_waveList.Count > _waveCount)
                return _waveList[_waveCount];
            return null;
        }
    }

    private bool _validated
    {
        get { return _waveList.Count > 0; }
    }

    private bool _isCompleteAllWave
    {
        get { return _validated && _nowWave == null; }
    }

    public int NowWaveCount
    {
        // One-based: with _waveCount 0, this reads 1.
        get { return _waveCount + 1; }
    }

    public bool IsFinalWave
    {
        // Example: with three waves and _waveCount 2, NowWaveCount is 3, so this is the final
        // wave.
        get { return _waveList.Count == NowWaveCount; }
    }

    private bool _canUpdate
    {
        get
        {
            var result = _validated &&
                         !_isCompleteAllWave &&
                         !_processingBattleEnd &&
                         _nowWave != null &&
                         BattleController.Instance.IsInitialized();

            // A time scale of zero stops wave updates only in tutorial battles; other battle types
            // keep updating while paused.
            if (Time.timeScale == 0f &&
                BattleController.Instance.Type == BattleType.Tutorial)
            {
                return false;
            }
            
            return result;
        }
    }

    private void StartPreloadingOracleAssistResources()
    {
        var leaderCharacterType = ModelRoot.Instance.PlayerParty.Leader.MasterData.CharacterType;
        BattleController.Instance.UIView.PreloadOracleAssistResources(leaderCharacterType);
    }

    private void CheckEndWave()
    {
        if (!_nowWave.IsEnd)
            return;

        // Waves other than InWaveScheduler advance whenever they end; a scheduler wave advances
        // only when IsWin is true, and otherwise the battle is lost unless it is already ending.
        var inWaveScheduler = _nowWave as InWaveScheduler;

        if (inWaveScheduler == null)
        {
            // InWaveScheduler不使用パターン
            Debug.Log("次のwaveへ");
            CompleteWave();
        }
        else if (inWaveScheduler.IsWin)
        {
            // InWaveScheduler使用かつ現Waveを突破
            Debug.Log("wave勝利 次のwaveへ");
            CompleteWave();
        }
        else if (!_processingBattleEnd)
        {
            // InWaveScheduler使用かつまだ現Waveが続いているもしくまだ現Waveをクリアしていない、かつバトルは終って無い
            LoseBattle();
        }
    }

    public void Retire()
    {
        _processingBattleEnd = true;
    }

    public void LoseBattleResultScreen()
    {
        LoseBattle();
    }

    public void CompleteWave()
    {
        // The current wave is dereferenced directly, so callers need a current wave to exist.
        _nowWave.WaveFinalize();
        ++_waveCount;

        // After the increment, either the next wave starts or the unit statuses are hidden; the
        // win itself is raised by the watcher.
        if (!_isCompleteAllWave)
        {
            _nowWave.Initialize();
        }
        else
        {
            BattleController.Instance.InputController.HideBattleUnitStatuses();
        }
    }

    /// <summary>
    /// Clears the end flags and the current wave's end state, so _canUpdate lets frames pass again.
    /// </summary>
    public void ContinueFinish()
    {
        _processingBattleEnd = false;
        _isPlayEndBattlePerformanceSubject.OnNext(false);
        _nowWave.ResetEnd();
    }

    private void LoseBattle()
    {
        Debug.Log("バトル敗北");
        _processingBattleEnd = true;
        _loseBattleSubject.OnNext(Unit.Default);
        _isPlayEndBattlePerformanceSubject.OnNext(true);
    }

    private void WinBattle()
    {
        Debug.Log("バトル勝利");
        _winBattleSubject.OnNext(Unit.Default);
        _processingBattleEnd = true;
        _isPlayEndBattlePerformanceSubject.OnNext(true);
    }

    public IObservable<Unit> LoseBattleAsObservable()
    {
        // Created on the first call; LoseBattle then publishes on this same instance.
        return _loseBattleSubject ?? (_loseBattleSubject = new Subject<Unit>());
    }

    public IObservable<Unit> WinBattleAsObservable()
    {
        return _winBattleSubject ?? (_winBattleSubject = new Subject<Unit>());
    }

    public IObservable<bool> IsPlayEndBattlePerformanceAsObservable()
    {
        return _isPlayEndBattlePerformanceSubject;
    }

    public void SetActiveWaveScheduler(bool flag)
    {
    }
}
