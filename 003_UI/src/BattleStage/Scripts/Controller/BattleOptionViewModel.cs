/*
 * Binds the battle option model to the speed and auto toggles of the battle UI and turns the
 * option state into the battle time scale. All subscriptions are tied to the parent component, and
 * that component's destruction sets the speed back to normal.
 */
using BattleStage.Scripts.Domain.BattleDirector;
using BattleStage.Scripts.Domain.BattleDirector.BattleOption;
using UI.Scripts.Page;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx.Triggers;

namespace BattleStage.Scripts.Controller
{
    public class BattleOptionViewModel
    {
        /// <summary>
        /// Time scale values for normal, paused and sped-up play.
        /// </summary>
        private const float BATTLE_SPEED_DEFAULT = 1f;

        private const float BATTLE_SPEED_PAUSE = 0f;

        private const float BATTLE_SPEED_UP = 1.4f;

        private readonly Domain.BattleDirector.BattleOption.BattleOption _model;

        public BattleOptionViewModel(Domain.BattleDirector.BattleOption.BattleOption model, WaveController waveController,
            BattleUiView uiRoot,
            Component parent, bool isPvP)
        {
            _model = model;

            {
                var toggle = uiRoot.GetBattleSpeedToggle();
                toggle.isOn = model.SpeedUpFlag.IsSpeedUp.Value;
                // This constructor runs inside BattleController.Initialize before _isInitialize is
                // set, so the filter drops toggle values reported during setup and no sound plays
                // for them.
                toggle.OnValueChangedAsObservable()
                    .Where(_ => BattleController.Instance.IsInitialized())
                    .Subscribe(isOn =>
                    {
                        SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                        model.SpeedUpFlag.IsSpeedUp.Value = isOn;
                    }).AddTo(parent);
            }

            // Recomputes the time scale whenever any of the three inputs changes; CombineLatest
            // waits until each one has produced a value.
            model.SpeedUpFlag.IsSpeedUp.CombineLatest(model.Speed.IsPause, waveController.IsPlayEndBattlePerformanceAsObservable(), GetBattleSpeed)
                .Subscribe(battleSpeed => model.Speed.SetTimeScale(battleSpeed)).AddTo(parent);
            // Restores normal speed when the parent is destroyed, so a pause or speed-up does not
            // outlast the battle.
            parent.OnDestroyAsObservable().Subscribe(_ => model.Speed.SetTimeScale(BATTLE_SPEED_DEFAULT)).AddTo(parent);

            //オートトグル
            {
                var toggle = uiRoot.GetBattleAutoToggle();
                // PvP forces auto on and disables the toggle, and the model is then synced to the
                // toggle, so a PvP battle starts with auto enabled.
                toggle.isOn = isPvP || model.EnableAuto.Property.Value;
                toggle.enabled = !isPvP;
                model.EnableAuto.Property.Value = toggle.isOn;
                toggle.OnValueChangedAsObservable()
                    .Where(_ => !isPvP)
                    .Subscribe(value => model.EnableAuto.Property.Value = value).AddTo(parent);
                toggle.OnPointerClickAsObservable()
                    .Where(_ => BattleController.Instance.IsInitialized())
                    .Subscribe(_ =>
                    {
                        // In PvP a click sends a system message instead of changing anything, and
                        // the click sound plays in both modes.
                        if (isPvP)
                        {
                            BattleController.Instance.BattleMessageManager.Send("アリーナのバトルはスキルや\nオラクルアシストが全てオートで行われます");
                        }

                        SoundPlayer.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    })
                    .AddTo(parent);
            }
        }

        public IReadOnlyReactiveProperty<bool> IsPause
        {
            get { return _model.Speed.IsPause; }
        }

        private float GetBattleSpeed(bool isSpeedUp, bool isPause, bool isBattleEndPerformance)
        {
            // Pause takes priority, then the end-of-battle performance forces normal speed, and
            // only otherwise does the speed-up flag apply: speed-up on and not paused gives 1.4,
            // but during the end performance it gives 1.
            if (isPause)
            {
                return BATTLE_SPEED_PAUSE;
            }

            if (isBattleEndPerformance)
            {
                return BATTLE_SPEED_DEFAULT;
            }

            return isSpeedUp ? BATTLE_SPEED_UP : BATTLE_SPEED_DEFAULT;
        }
    }
}
