/*
 * Runs the PvE wave intro UI. Awake loads the wave-start, wave-count and fight prefabs
 * asynchronously. Each Play coroutine then shows this object, instantiates one prefab under its
 * anchor node, plays an Animator state, waits until that state's normalized time reaches 1 and
 * hides the object again. The wave numerator text is bound to a counter that starts at 1. The
 * denominator texts stay hidden until the start and move animations reveal them. The remaining
 * parameterless methods only push a Unit into an AnimationRouter observer or play a jingle. Only
 * PlayBattleStartAnimation waits for its prefab to finish loading.
 */
using System;
using System.Collections;
using BattleStage.Scripts.Controller;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle {
    public class BattleUiAnimationWavePveView : MonoBehaviour {
        private const int START_ANIMATION_JINGLE_ID = 72;
        private const int APPEARANCE_WAVE_COUNT_JINGLE_ID = 73;
        private const int UPDATE_WAVE_COUNT_JINGLE_ID = 74;
        private const int APPEARANCE_FIGHT_JINGLE_ID = 75;
        private const int APPEARANCE_STATUS_JINGLE_ID = 76;
        private const int APPEARANCE_TIMELINE_JINGLE_ID = 77;
        [SerializeField] private Animator _waveAnimation;
        [SerializeField] private Text _numeratorText;
        [SerializeField] private Text _denominatorText1;
        [SerializeField] private Text _denominatorText2;
        [SerializeField] private GameObject _waveStartAnimationNode;
        [SerializeField] private GameObject _fightAnimationNode;
        [SerializeField] private GameObject _waveCountAnimationNode;
        private GameObject _countAnimation1st;
        private GameObject _fightAnimation;
        private GameObject _countAnimation;
        /// <summary>
        /// Current wave number shown as the numerator. Start binds it to _numeratorText, and
        /// OnUpdateWaveCount increments it, so the text follows each change.
        /// </summary>
        private readonly IntReactiveProperty _currentWaveCount = new IntReactiveProperty(1);
        private const string WAVE_START_PVE_ANIMATION_STATE = "BattleUiAnimation_WaveStart_Pve";
        private const string WAVE_COUNT_PVE_ANIMATION_STATE = "BattleUiAnimation_WaveCount_Pve";
        private const string WAVE_FIGHT_COMMON_ANIMATION_STATE = "BattleUiAnimation_WaveFight_Common";

        private void Awake() {
            // Each loader emission stores the loaded prefab for later instantiation. AddTo ties
            // each subscription's lifetime to this component.
            BattleResourceLoader.LoadWaveStartPrefab().Subscribe(x => { _countAnimation1st = x; }).AddTo(this);
            BattleResourceLoader.LoadWaveCountPrefab().Subscribe(x => { _countAnimation = x; }).AddTo(this);
            BattleResourceLoader.LoadFightPrefab().Subscribe(x => { _fightAnimation = x; }).AddTo(this);

            // Both denominator containers start hidden. PlayBattleStartAnimation reveals the first
            // one and PlayMoveWaveAnimation reveals the second.
            _denominatorText1.transform.parent.gameObject.SetActive(false);
            _denominatorText2.transform.parent.gameObject.SetActive(false);
        }

        private void Start() {
            _currentWaveCount.SubscribeToText(_numeratorText).AddTo(this);
        }

        /// <summary>
        /// Polls once per frame until the wave-start prefab has loaded. It then writes the same
        /// maximum into both denominators, so a maxWaveCount of 3 shows "3" in each.
        /// </summary>
        public IEnumerator PlayBattleStartAnimation(int maxWaveCount) {
            while (_countAnimation1st == null) {
                yield return null;
            }

            _denominatorText1.text = maxWaveCount.ToString();
            _denominatorText2.text = maxWaveCount.ToString();

            gameObject.SetActive(true);

            Instantiate(_countAnimation1st, _waveStartAnimationNode.transform, false);
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEBattleStart);
            _denominatorText1.transform.parent.gameObject.SetActive(true);

            yield return _waveAnimation.PlayAsyncByNormalizedTime(WAVE_START_PVE_ANIMATION_STATE);

            // The background and both party controllers are activated only after the start state's
            // coroutine has returned.
            SingletonMonoBehaviour<BackGroundViewModel>.Instance.ShowCurrentBackground();
            SingletonMonoBehaviour<BattleController>.Instance.PlayerPartyController.gameObject.SetActive(true);
            SingletonMonoBehaviour<BattleController>.Instance.EnemyPartyController.gameObject.SetActive(true);

            // Gives the Animator one frame to update before IsAnimationPlaying samples its
            // normalized time.
            yield return null;
            yield return new WaitWhile(IsAnimationPlaying);

            gameObject.SetActive(false);
        }

        public void PlayAppearanceWaveCountJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEWave1);
        }

        public IEnumerator PlayMoveWaveAnimation() {
            gameObject.SetActive(true);
            // The _countAnimation prefab is used as-is, with no wait for its load here.
            var waveAnimation = Instantiate(_countAnimation, _waveCountAnimationNode.transform, false);
            _denominatorText2.transform.parent.gameObject.SetActive(true);

            yield return _waveAnimation.PlayAsyncByNormalizedTime(WAVE_COUNT_PVE_ANIMATION_STATE);

            Script_SpriteStudio_Root animation = null;
            // Searches the new instance for a SpriteStudio root once per fixed update, for up to
            // 100 attempts. If none turns up, it logs an error and hides the view without waiting.
            for (var i = 0; i < 100; i++) {
                animation = waveAnimation.GetComponentInChildren<Script_SpriteStudio_Root>();
                if (animation != null) {
                    break;
                }

                yield return new WaitForFixedUpdate();
            }

            if (animation != null) {
                animation.AnimationPlay();
                // The wait follows the Animator state, not the SpriteStudio playback started on
                // the line above.
                yield return new WaitWhile(IsAnimationPlaying);
            } else {
                Debug.LogError("PlayMoveWaveAnimation: animation not found!");
            }

            gameObject.SetActive(false);
        }

        public void PlayUpdateWaveCountJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEWave2);
        }

        public IEnumerator PlayFightAnimation() {
            gameObject.SetActive(true);
            var fightAnimetion = Instantiate(_fightAnimation, _fightAnimationNode.transform, false);

            yield return _waveAnimation.PlayAsyncByNormalizedTime(WAVE_FIGHT_COMMON_ANIMATION_STATE);

            Script_SpriteStudio_Root animation;
            // Polls every frame with no attempt limit and yields at least once even if the
            // component is already present. The root it finds is not played here.
            do {
                animation = fightAnimetion.GetComponentInChildren<Script_SpriteStudio_Root>();
                yield return null;
            } while (animation == null);

            yield return new WaitWhile(IsAnimationPlaying);

            gameObject.SetActive(false);
        }

        public void PlayAppearanceFightJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEFight);
        }

        /// <summary>
        /// Returns false when there is no Animator, so any WaitWhile using it ends at once.
        /// Otherwise it is true while the first pass of layer 0's current state is unfinished: 0.5
        /// gives true and 1.0 gives false.
        /// </summary>
        private bool IsAnimationPlaying() {
            if (_waveAnimation == null) {
                return false;
            }

            return _waveAnimation.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f;
        }

        /// <summary>
        /// Moving the counter from 1 to 2 updates the numerator text through the Start binding.
        /// Listeners on UpdateWaveObserver are then notified.
        /// </summary>
        public void OnUpdateWaveCount() {
            _currentWaveCount.Value++;
            AnimationRouter.GetInstance().UpdateWaveObserver.OnNext(Unit.Default);
        }

        public void OnAppearanceBattlePveNormal() {
            AnimationRouter.GetInstance().AppearanceBattlePveNormalObserver.OnNext(Unit.Default);
        }

        public void OnAppearanceBattleUnitStatus() {
            AnimationRouter.GetInstance().AppearanceBattleUnitStatusObserver.OnNext(Unit.Default);
        }

        public void PlayAppearanceStatusJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEHPBar);
        }

        public void OnAppearanceTimeline() {
            AnimationRouter.GetInstance().AppearanceTimelineObserver.OnNext(Unit.Default);
        }

        public void PlayAppearanceTimelineJingle() {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvETimeLine);
        }

        public void OnAppearanceTimelineThumbnail() {
            AnimationRouter.GetInstance().AppearanceTimelineThumbnailObserver.OnNext(Unit.Default);
        }

        public void HideBattleUnitStatus() {
            AnimationRouter.GetInstance().HideBattleUnitStatusObserver.OnNext(Unit.Default);
        }

        public void HideTimelineThumbnail() {
            AnimationRouter.GetInstance().HideTimelineThumbnailObserver.OnNext(Unit.Default);
        }

        public void HideTimeline() {
            AnimationRouter.GetInstance().HideTimelineObserver.OnNext(Unit.Default);
        }
    }
}
