/*
 * Drives one battle character's on-screen body. Awake clones each configured SpriteStudio
 * animation root under this object and hides them all; after that, exactly one root is shown as
 * the current animation, and it can be played, paused, faded, moved or re-speeded. Playback is
 * exposed as UniRx observables, so callers can chain sequences such as death (damage pose, pause,
 * fade out, drop effect) and resurrection. While animations run, the SpriteStudio user-data
 * callback splits each key text and routes it to camera, animation-action, voice and sound-effect
 * subjects that other components subscribe to. Awake must run before any playback call, since the
 * lookup dictionary, reactive properties and subjects are created there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Avatar.AnimationAction;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Effect;
using BattleStage.Scripts.Utils;
using Program.Scripts.Extensions;
using Program.Scripts.Utils;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BattleStage.Scripts.Avatar
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class Avatar : MonoBehaviour
    {
        /// <summary>
        /// Child node names that AnimationRootFind searches for under an animation root; they must
        /// match node names inside the SpriteStudio prefabs.
        /// </summary>
        private const string EFFECT_POS_TOP = "effect_pos_top";
        private const string EFFECT_POS_CENTER = "effect_pos_center";
        private const string EFFECT_POS_BOTTOM = "effect_pos_bottom";
        private const string EFFECT_POS_HEAD = "effect_pos_head";
        private const string MOVE_STOPPER = "move_stopper";

        /// <summary>
        /// Awake keys each entry by its animation type. When two entries share a type, a resource
        /// error is shown and only the first is instantiated.
        /// </summary>
        [SerializeField]
        [Header("SpriteStudio生成アニメPrefab（必ず設定すること！）")] 
        private List<Script_SpriteStudio_Root> _animationRootList = new List<Script_SpriteStudio_Root>();

        [SerializeField]
        [Header("攻撃時に相手に表示させるエフェクト")]
        private BattleUnitAttackEffect _battleUnitAttackEffect;

        public BattleUnitAttackEffect BattleUnitAttackEffect => _battleUnitAttackEffect;

        [SerializeField]
        [Header("攻撃時の移動フレーム数と移動先")]
        private AvatarAnimationActionData _animationActionData = new AvatarAnimationActionData();

        public AvatarAnimationActionData AnimationActionData => _animationActionData;

        /// <summary>
        /// Filled in Awake with the cloned roots. Indexing it with a type that has no prefab throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<AvatarAnimationType, Script_SpriteStudio_Root> _animations;
        /// <summary>
        /// Starts with a null value; the first assignment and every later one drive the show/hide
        /// swap set up in Awake.
        /// </summary>
        private ReactiveProperty<Script_SpriteStudio_Root> _currentAnimationRoot;
        private ReactiveProperty<AvatarAnimationType> _currentAnimationType;
        /// <summary>
        /// Collects the fades started by FadeProcess; the death sequence disposes it first so those
        /// fades stop changing Opacity while the fade-out runs.
        /// </summary>
        private readonly CompositeDisposable _fadeCoroutineDisposable = new CompositeDisposable();

        public Script_SpriteStudio_Root CurrentAnimationRoot => _currentAnimationRoot.Value;
        public IObservable<AvatarAnimationType> CurrentAnimationType => _currentAnimationType;
        /// <summary>
        /// Created in Awake with this avatar. PlayCoroutine calls it to drop looping effects before
        /// any one-shot play.
        /// </summary>
        public AvatarWaitingMotion WaitingMotion;
        private AvatarAnimationActionController _avatarAnimationActionController;

        /// <summary>
        /// Awake subscriptions push this value, inverted, to every root's FlagHideForce, and push
        /// Opacity to every root's RateOpacity, so hidden clones stay in step.
        /// </summary>
        public ReactiveProperty<bool> IsVisible { get; private set; }
        public ReactiveProperty<float> Opacity { get; private set; }
        [HideInInspector]
        public bool IsEnemy;

        /// <summary>
        /// One-shot mute read by ShouldFireVoiceEvent in Default mode. It is cleared by the first
        /// user-data key processed, whether or not that key is a voice part.
        /// </summary>
        public bool VoicePlayBlockFlag { get; set; }

        private MaskEffect _maskEffect;

        public BattleAvatarEffect BattleAvatarEffect;

        [SerializeField]
        [Header("通常攻撃")]
        private SkillAnimationSetting _basicSkillSetting;
        public SkillAnimationSetting BasicSkillSetting => _basicSkillSetting;
        [SerializeField]
        [Header("アクティブスキル(通常攻撃除く)")]
        private List<SkillAnimationSetting> _skillSettings;

        /// <summary>
        /// Index 0 is the basic attack and index n maps to _skillSettings[n - 1]; for example,
        /// index 2 returns the second list entry.
        /// </summary>
        public SkillAnimationSetting GetActiveSkillByIndex(int index)
            => index == 0 ? _basicSkillSetting : _skillSettings[index - 1];

        public SoundEffectSetting SoundEffectSetting;
        Subject<SoundEffectEvent> _onNotifySoundEffectEventSubject;
        public IObservable<SoundEffectEvent> OnNotifySoundEffectEventAsObservable() =>
            _onNotifySoundEffectEventSubject;

        private void SoundEffectEvent(string[] splitData, Script_SpriteStudio_Root root)
        {
            // The full name is needed because this method's own name hides the SoundEffectEvent
            // type inside the class.
            if (!BattleStage.Scripts.Avatar.SoundEffectEvent.IsSoundEffectEvent(splitData))
            {
                return;
            }

            var soundEffectEvent = new SoundEffectEvent(splitData, root);
            _onNotifySoundEffectEventSubject.OnNext(soundEffectEvent);
        }

        public VoiceSetting VoiceSetting;
        private AvatarVoiceEventType _currentVoiceEventType;
        private Subject<VoicePlayer.VoiceEvent> _onNotifyVoiceEventSubject;
        public IObservable<VoicePlayer.VoiceEvent> OnNotifyVoiceEventAsObservable() => _onNotifyVoiceEventSubject;

        private void FireVoiceEvent(string partsName, string keyText)
        {
            // ShouldFireVoiceEvent is evaluated first, so it resets VoicePlayBlockFlag even for
            // keys that turn out not to be voice parts.
            if (!ShouldFireVoiceEvent(partsName) ||
                !AnimationVoiceHolder.IsVoicePartsName(partsName))
            {
                return;
            }

            var voiceEvent = AnimationVoiceHolder.BuildVoiceEvent(partsName, keyText);
            _onNotifyVoiceEventSubject.OnNext(voiceEvent);
        }

        /// <summary>
        /// Default mode plays voices unless the one-shot block flag was set. None silences all
        /// voices. Any other mode lets through only the part whose name matches that mode's
        /// translated part name.
        /// </summary>
        private bool ShouldFireVoiceEvent(string partsName)
        {
            switch (_currentVoiceEventType)
            {
                case AvatarVoiceEventType.Default:
                    var isBlocked = VoicePlayBlockFlag;
                    VoicePlayBlockFlag = false;
                    return !isBlocked;
                case AvatarVoiceEventType.None:
                    return false;
                default:
                    return partsName == AnimationVoiceHolder.TranslateToPartsNameBy(_currentVoiceEventType);
            }
        }

        private readonly Subject<AvatarCameraQuakeAction> _onCameraQuakeSubject = new Subject<AvatarCameraQuakeAction>();
        private readonly Subject<AvatarCameraTargetZoomAction> _onCameraTargetZoomSubject = new Subject<AvatarCameraTargetZoomAction>();

        public IObservable<AvatarCameraQuakeAction> OnCameraQuakeSubject() => _onCameraQuakeSubject;
        public IObservable<AvatarCameraTargetZoomAction> OnCameraTargetZoomSubject() => _onCameraTargetZoomSubject;

        /// <summary>
        /// The first underscore-separated token picks zoom or quake. Every other key is ignored,
        /// which is why this runs for every user-data key.
        /// </summary>
        private void CameraPerformance(string[] cameraActionList)
        {
            if (cameraActionList[0] == AvatarAnimationKeyType.TargetZoom.ToStringValue())
                CameraTargetZoomEvent(new List<string>(cameraActionList));
            else if (cameraActionList[0] == AvatarAnimationKeyType.CameraQuake.ToStringValue())
                QuakeCameraEvent(new List<string>(cameraActionList));
        }

        private void CameraTargetZoomEvent(List<string> splitData)
        {
            // The zoom action receives this avatar's GameObject along with the raw tokens, so the
            // camera knows which object to target.
            var avatarCameraZoomInfo = new AvatarCameraTargetZoomAction(gameObject, splitData);
            _onCameraTargetZoomSubject.OnNext(avatarCameraZoomInfo);
        }

        private void QuakeCameraEvent(List<string> splitData)
        {
            var avatarCameraInfo = new AvatarCameraQuakeAction(splitData);
            _onCameraQuakeSubject.OnNext(avatarCameraInfo);
        }

        public List<string> GetEffectKeys(SkillSlotIndex skillIndex) => _battleUnitAttackEffect.GetEffectKeys(skillIndex);
        public GameObject GetEffectPrefab(SkillSlotIndex skillIndex, string effectName) => _battleUnitAttackEffect.GetEffectPrefab(skillIndex, effectName);

        /// <summary>
        /// Attack/receive effect pairs registered by callers; they stay until ViewEffectListReset
        /// clears them.
        /// </summary>
        private readonly List<Tuple<BattleViewAttackEffect, BattleViewReceiveEffect>> _viewEffectList =
            new List<Tuple<BattleViewAttackEffect, BattleViewReceiveEffect>>();

        public void AddViewBattleViewEffect(BattleViewAttackEffect effect, BattleViewReceiveEffect receiveEffect)
            => _viewEffectList.Add(Tuple.Create(effect, receiveEffect));

        public System.Collections.ObjectModel.ReadOnlyCollection<Tuple<BattleViewAttackEffect, BattleViewReceiveEffect>>
            ViewEffectList => _viewEffectList.AsReadOnly();

        public void ViewEffectListReset() => _viewEffectList.Clear();

        /// <summary>
        /// Searches the current animation's clone first and falls back to the wait clone. Returns
        /// null when neither has the node.
        /// </summary>
        private Transform AnimationRootFind(string childName)
        {
            var t = _animations[_currentAnimationType.Value].transform.FindWithTrim(childName);
            if (t == null) // なければWait残留してるはず
                t = _animations[AvatarAnimationType.wait].transform.FindWithTrim(childName);
            return t;
        }

        /// <summary>
        ///     Effect用の座標タイプからワールド座標を取得
        /// </summary>
        public Transform GetEffectViewTypePosition(PositionType positionType)
        {
            // Center and Body share the center anchor, and any unlisted type also falls back to
            // center.
            switch (positionType)
            {
                case PositionType.Top:
                    return AnimationRootFind(EFFECT_POS_TOP);
                case PositionType.Center:
                case PositionType.Body:
                    return AnimationRootFind(EFFECT_POS_CENTER);
                case PositionType.Bottom:
                    return AnimationRootFind(EFFECT_POS_BOTTOM);
                case PositionType.Head:
                    return AnimationRootFind(EFFECT_POS_HEAD);
                case PositionType.Move_Stopper:
                    return AnimationRootFind(MOVE_STOPPER);
                default:
                    return AnimationRootFind(EFFECT_POS_CENTER);
            }
        }

        /// <summary>
        /// Starts the clone for the given type, looping forever when isLoop is true (loop count -1)
        /// or playing once (count 1), and makes it the current root. Returns immediately without
        /// waiting.
        /// </summary>
        public void Play(
              AvatarAnimationType avatarAnimationType
            , bool isLoop
            , AvatarVoiceEventType voiceEventType = AvatarVoiceEventType.Default
        )
        {
            // Stored before playback starts, so user-data callbacks fired by the new animation
            // already see the new voice mode.
            _currentVoiceEventType = voiceEventType;

            var animationRoot = _animations[avatarAnimationType];
            var loopCount = isLoop ? -1 : 1;
            var result = animationRoot.AnimationPlay(-1, loopCount);
            // On failure the current type and root are left unchanged, so the previous animation
            // stays visible.
            if (!result)
            {
                Debug.LogError("アニメーション再生に失敗");
                return;
            }

            // Assigning the root fires the Awake subscription that hides the previous clone and
            // shows this one.
            _currentAnimationType.Value = avatarAnimationType;
            _currentAnimationRoot.Value = animationRoot;

            // The mask component is optional; when present, its shader is re-applied to the newly
            // visible root.
            if (_maskEffect == null)
                return;
            _maskEffect.ChangeShader(_currentAnimationRoot.Value);
        }

        /// <summary>
        /// A looping play completes at once. A one-shot play waits until the animation ends, its
        /// clone is deactivated, or the subscription is cancelled.
        /// </summary>
        private IEnumerator PlayCoroutine(
              AvatarAnimationType avatarAnimationType
            , bool isLoop
            , CancellationToken cancellationToken
            , AvatarVoiceEventType voiceEventType = AvatarVoiceEventType.Default
        )
        {
            if (!isLoop)
            {
                // ループ再生でない場合はループ再生エフェクトを破棄してからアニメーション再生開始
                WaitingMotion.DeactivatePersistentEffect();
            }

            Play(avatarAnimationType, isLoop, voiceEventType);
            // IsPlaying(type) also checks activeSelf, so another Play that swaps in a different
            // root ends this wait.
            yield return new WaitWhile(() => !isLoop &&
                !cancellationToken.IsCancellationRequested &&
                IsPlaying(avatarAnimationType));
        }

        public IObservable<Unit> PlayAsObservable(
              AvatarAnimationType avatarAnimationType
            , bool isLoop = false
            , AvatarVoiceEventType voiceEventType = AvatarVoiceEventType.Default
        )
        {
            // FromCoroutine passes a token that is cancelled when the subscriber disposes, which
            // stops the wait in PlayCoroutine.
            return Observable.FromCoroutine(cancellationToken =>
                    PlayCoroutine(avatarAnimationType, isLoop, cancellationToken, voiceEventType));
        }

        public IObservable<Unit> PlayDeathAnimationAsObservable(DropItem dropItem)
        {
            // Stops any FadeProcess fade still writing Opacity before the death fade-out begins.
            _fadeCoroutineDisposable.Dispose();
            Play(AvatarAnimationType.damage, false, AvatarVoiceEventType.None);

            // Concat subscribes each step only after the previous one completes: a 0.5 s hold on
            // the damage pose, a pause of the current root, a fade to zero, then the drop effect.
            return Observable.Concat(new List<IObservable<Unit>>
            {
                Observable.Timer(TimeSpan.FromSeconds(0.5)).AsUnitObservable(),
                AnimationSetPauseAsObservable(), // 一時停止
                Fadeout(), // フェードアウト
                PlayDropItemAnimation(dropItem)
            });
        }

        /// <summary>
        /// A null drop yields one Unit and completes immediately, so the death sequence still
        /// finishes.
        /// </summary>
        private IObservable<Unit> PlayDropItemAnimation(DropItem dropItems)
        {
            if (dropItems == null)
            {
                return Observable.ReturnUnit();
            }

            return Observable.Create<Unit>(observer =>
            {
                //ドロップ時にエフェクトだけ再生
                BattleAvatarEffect.DropItemEffectTo(this, dropItems);

                observer.OnNext(Unit.Default);
                observer.OnCompleted();

                return Disposable.Create(() =>
                {
                    Debug.unityLogger.Log("ドロップアイテムアニメ再生");
                });
            });
        }

        /// <summary>
        /// Reverses the death sequence: shows the damage pose, unpauses, fades in, then starts the
        /// wait motion and the resurrection effect.
        /// </summary>
        public IObservable<Unit> PlayResurrectionAnimationAsObservable()
        {
            var completeList = new List<IObservable<Unit>>
            {
                Observable.Create<Unit>(observer =>
                {
                    Debug.unityLogger.Log("復活アニメを再生");
                    //復活後なので攻撃くらい状態
                    Play(AvatarAnimationType.damage, false, AvatarVoiceEventType.None);

                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();

                    return Disposable.Create(() =>
                    {
                        Debug.unityLogger.Log("");
                    });
                }),

                AnimationResetPauseAsObservable(), // ポーズ解除
                Fadein(), // フェードイン
                Observable.Create<Unit>(observer =>
                {
                    // 待機モーションを再生
                    WaitingMotion.PlayWaitMotion();
                    // Subscribed on its own, so the sequence completes without waiting for the
                    // effect.
                    ResurrectionEffectToAsObservable().Subscribe();
                    observer.OnNext(Unit.Default);
                    observer.OnCompleted();

                    return Disposable.Create(() =>
                    {
                        Debug.unityLogger.Log("待機アニメを再生");
                    });
                })
            };

            return Observable.Concat(completeList);
        }


        public IObservable<Unit> ChangeAnimationSpeed(int frameCount, float speed)
        {
            return Observable.FromCoroutine(cancellationToken => UpdateAnimationSpeed(frameCount, speed, cancellationToken));
        }

        /// <summary>
        /// Moves RateSpeed linearly over frameCount + 1 frames. For example, original 1, target 2
        /// and frameCount 4 give 1, 1.25, 1.5, 1.75, 2. Cancellation restores the original speed.
        /// </summary>
        private IEnumerator UpdateAnimationSpeed(int frameCount, float speed, CancellationToken cancellationToken)
        {
            // Captured from the root that is current at start, while each later write goes to
            // whichever root is current at that frame.
            var originalSpeed = _currentAnimationRoot.Value.RateSpeed;
            for (var time = 0; time <= frameCount; time++)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    _currentAnimationRoot.Value.RateSpeed = originalSpeed;
                    yield break;
                }

                var nowSpeed = Mathf.Lerp(originalSpeed, speed, time / (float)frameCount);
                _currentAnimationRoot.Value.RateSpeed = nowSpeed;
                yield return null;
            }
        }

        private IObservable<Unit> Fadeout() => Observable.FromCoroutine(FadeoutInHrefSecond);

        /// <summary>
        /// Counts down from 1 at 2 per second, about half a second, whatever Opacity held before.
        /// The loop ends once Opacity reaches zero or below. Cancellation snaps Opacity to 0.
        /// </summary>
        private IEnumerator FadeoutInHrefSecond(CancellationToken cancellationToken)
        {
            var opacity = 1.0f;
            while (Opacity.Value > 0.0f)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    Opacity.Value = 0f;
                    yield break;
                }

                opacity -= Time.deltaTime * 2;
                Opacity.Value = opacity;
                yield return null;
            }
        }

        public IObservable<Unit> Fadein() => Observable.FromCoroutine(FadeinInHrefSecond);

        /// <summary>
        /// Counts up from 0 at 2 per second until the local value reaches 1, so the last value
        /// written can be slightly above 1. Cancellation snaps Opacity to 1.
        /// </summary>
        private IEnumerator FadeinInHrefSecond(CancellationToken cancellationToken)
        {
            var opacity = 0f;
            while (opacity < 1.0f)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    Opacity.Value = 1f;
                    yield break;
                }

                opacity += Time.deltaTime * 2;
                Opacity.Value = opacity;
                yield return null;
            }
        }

        /// <summary>
        /// Fire-and-forget; the subscription lives in _fadeCoroutineDisposable until the death
        /// sequence disposes it.
        /// </summary>
        public void FadeProcess(int frameCount, float maxOpacity)
        {
            Observable.FromCoroutine(_ => FadeAnimation(frameCount, maxOpacity))
                .Subscribe()
                .AddTo(_fadeCoroutineDisposable);
        }

        /// <summary>
        /// Each frame lerps from the current opacity with a growing t, ending exactly on maxOpacity
        /// when t reaches 1. For example, from 0 toward 1 with frameCount 2: 0, then 0.5, then 1.
        /// </summary>
        private IEnumerator FadeAnimation(int frameCount, float maxOpacity)
        {
            for (var time = 0; time <= frameCount; time++)
            {
                Opacity.Value = Mathf.Lerp(Opacity.Value, maxOpacity, time / (float)frameCount);
                yield return null;
            }
        }

        /// <summary>
        /// Runs the one-shot animation and the move in parallel. WhenAll completes only after both
        /// have finished.
        /// </summary>
        public IObservable<Unit> PlayMoveAsObservable(
              AvatarAnimationType avatarAnimationType
            , Vector3 targetPoint
            , uint limitFlame
            , AvatarVoiceEventType voiceEventType = AvatarVoiceEventType.Default
        )
        {
            var completeList = new List<IObservable<Unit>>
            {
                // アニメーション再生
                Observable.FromCoroutine(cancellationToken =>
                    PlayCoroutine(avatarAnimationType, false, cancellationToken, voiceEventType)
                ),
                // values.pos.xまで移動処理を入れる
                Observable.FromCoroutine(cancellationToken => MoveAction(targetPoint, limitFlame))
            };
            return Observable.WhenAll(completeList);
        }

        /// <summary>
        /// Speed per frame is distance / limitFrame, scaled by Time.timeScale, so duration is
        /// counted in frames rather than seconds. For example, distance 3 and limit 30 give 0.1
        /// units per frame. MoveTowards never overshoots, so the position reaches targetPoint
        /// exactly.
        /// </summary>
        private IEnumerator MoveAction(Vector3 targetPoint, uint limitFrame)
        {
            var moveDistance = Vector3.Distance(targetPoint, transform.position);
            var deltaSpeed = moveDistance / limitFrame;
            while (transform.position != targetPoint)
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPoint,
                    deltaSpeed * Time.timeScale);
                yield return null;
            }
            yield return null;
        }

        /// <summary>
        ///     アニメーションを一時停止
        /// </summary>
        private IObservable<Unit> AnimationSetPauseAsObservable()
        {
            return Observable.Create<Unit>(observer =>
            {
                _currentAnimationRoot.Value.AnimationPause(true);
                observer.OnNext(Unit.Default);
                observer.OnCompleted();

                return Disposable.Create(() =>
                {
                    Debug.unityLogger.Log("ポーズ");
                });
            });
        }

        /// <summary>
        ///     アニメーションの一時停止を解除
        /// </summary>
        private IObservable<Unit> AnimationResetPauseAsObservable()
        {
            return Observable.Create<Unit>(observer =>
            {
                _currentAnimationRoot.Value.AnimationPause(false);
                observer.OnNext(Unit.Default);
                observer.OnCompleted();

                return Disposable.Create(() =>
                {
                    Debug.unityLogger.Log("ポーズ解除");
                });
            });
        }

        /// <summary>
        /// Checks the current root without regard to whether it is active.
        /// </summary>
        public bool IsPlaying() => _currentAnimationRoot.Value.AnimationCheckPlay();

        /// <summary>
        /// Requires the clone to be active, so a clone hidden by a later Play counts as finished.
        /// </summary>
        private bool IsPlaying(AvatarAnimationType avatarAnimationType)
        {
            var currentRoot = _animations[avatarAnimationType];
            return currentRoot.gameObject.activeSelf && currentRoot.AnimationCheckPlay();
        }

        /// <summary>
        /// WaitWhile polls IsPlaying() every frame and completes once the current root stops.
        /// </summary>
        public IObservable<Unit> WaitForPlayAnimation() =>
            Observable.FromCoroutine(_ => new WaitWhile(IsPlaying));

        public IObservable<Unit> PlayShockAnimationAsObservable(AvatarAnimationType avatarAnimationKey, Vector3 position,
            Vector3 scale)
        {
            return Observable.FromCoroutine(_ => SetPositionAnimation(avatarAnimationKey, position, scale));
        }

        /// <summary>
        /// Plays a clone at a forced position and scale, independent of the current root, then
        /// restores its transform and hides it. _currentAnimationRoot is never changed here.
        /// </summary>
        private IEnumerator SetPositionAnimation(AvatarAnimationType avatarAnimationKey, Vector3 position, Vector3 scale)
        {
            // Activated by hand because this clone is not made current, so the Awake swap
            // subscription never shows it.
            _animations[avatarAnimationKey].gameObject.SetActive(true);

            var avatarPosition = _animations[avatarAnimationKey].gameObject.transform.position;
            var avatarScale = _animations[avatarAnimationKey].gameObject.transform.localScale;
            SetAnimationPlayOnce(avatarAnimationKey);

            // Position and scale are re-applied every frame while the clone plays, overriding
            // anything else that moves it.
            while (IsPlaying(avatarAnimationKey))
            {
                _animations[avatarAnimationKey].gameObject.transform.position = position;
                _animations[avatarAnimationKey].gameObject.transform.localScale = scale;
                yield return false;
            }

            _animations[avatarAnimationKey].gameObject.transform.position = avatarPosition;
            _animations[avatarAnimationKey].gameObject.transform.localScale = avatarScale;

            _animations[avatarAnimationKey].gameObject.SetActive(false);
        }

        private void SetAnimationPlayOnce(AvatarAnimationType avatarAnimationKey, bool isLoop = false)
        {
            var animationRoot = _animations[avatarAnimationKey];
            var loopCount = isLoop ? -1 : 1;
            var result = animationRoot.AnimationPlay(-1, loopCount);
            if (!result)
            {
                Debug.LogError("アニメーション再生に失敗");
            }
        }

        /// <summary>
        /// Replaced by ForceFireLastHitEvents. Anyone holding the old observable receives
        /// OnCompleted and sees no later events.
        /// </summary>
        private Subject<string> _onNotifyAnimationEventSubject;

        public IObservable<string> OnNotifyAnimationEventAsObservable() => _onNotifyAnimationEventSubject;

        /// <summary>
        /// Emits the three final-hit keys so listeners can finish the hit flow, then completes and
        /// replaces the subject. Callers must call OnNotifyAnimationEventAsObservable again to
        /// receive events after this.
        /// </summary>
        public void ForceFireLastHitEvents()
        {
            _onNotifyAnimationEventSubject.OnNext("Effect_last");
            _onNotifyAnimationEventSubject.OnNext("Damage_last");
            _onNotifyAnimationEventSubject.OnNext("Flytext_last");
            _onNotifyAnimationEventSubject.OnCompleted();
            _onNotifyAnimationEventSubject.Dispose();
            _onNotifyAnimationEventSubject = new Subject<string>();
        }

        /// <summary>
        /// When the key's first underscore token is a registered action, the controller handles it.
        /// The legacy "HitAndDamage" key reports an error and emits the three final-hit keys. Any
        /// other key is passed through unchanged to subscribers.
        /// </summary>
        private void AnimationPerformance(string keyType, Script_SpriteStudio_Root instanceRoot, int partsID)
        {
            string[] dataStr = keyType.Split('_');

            if (_avatarAnimationActionController.ContainsAnimationKey(dataStr[0]))
            {
                _avatarAnimationActionController.Subscribe(dataStr[0], new List<string>(dataStr), instanceRoot, partsID);
            }
            else if (keyType == "HitAndDamage")
            {
                ResourceError.Show(this, "HitAndDamageは廃止されました");
                _onNotifyAnimationEventSubject.OnNext("Effect_last");
                _onNotifyAnimationEventSubject.OnNext("Damage_last");
                _onNotifyAnimationEventSubject.OnNext("Flytext_last");
            }
            else
            {
                _onNotifyAnimationEventSubject.OnNext(keyType);
            }
        }

        public IObservable<T> GetObservable<T>(string animationKey) where T : IAvatarAnimationAction =>
            _avatarAnimationActionController.GetObservable<T>(animationKey);

        private void Awake()
        {
            // Groups the prefabs by animation type and keeps one clone per type. Instantiate with
            // worldPositionStays true parents each clone under this transform.
            _animations = _animationRootList
                .GroupBy(SpriteStudioRootExtention.GetAnimationType)
                .ToDictionary(group => group.Key, group =>
                {
                    if (group.Count() > 1)
                    {
                        ResourceError.Show(this, "アニメーションタイプ[{0}]が重複しています。", group.Key.ToString());
                    }

                    return Instantiate(group.First(), transform, true);
                });

            // 非アクティブに設定
            foreach (var root in _animations.Values)
            {
                // Every clone starts hidden; the first Play activates one through the current-root
                // subscription.
                root.gameObject.SetActive(false);
            }

            _currentAnimationType = new ReactiveProperty<AvatarAnimationType>(AvatarAnimationType.wait);
            _currentAnimationRoot = new ReactiveProperty<Script_SpriteStudio_Root>();

            _onNotifyAnimationEventSubject = new Subject<string>();
            _onNotifyVoiceEventSubject = new Subject<VoicePlayer.VoiceEvent>();
            _onNotifySoundEffectEventSubject = new Subject<SoundEffectEvent>();

            IsVisible = new ReactiveProperty<bool>(true);
            IsVisible
                .Subscribe(isVisible =>
                {
                    foreach (var animation in _animations.Values)
                    {
                        animation.FlagHideForce = !isVisible;
                    }
                })
                .AddTo(this);

            Opacity = new ReactiveProperty<float>(1.0f);
            Opacity
                .Subscribe(opacity =>
                {
                    foreach (var animation in _animations.Values)
                    {
                        animation.RateOpacity = opacity;
                    }
                })
                .AddTo(this);

            // Skips the initial null value and activates the first root assigned. It then
            // subscribes Pairwise once (Take(1)); Pairwise starts from that first root, so each
            // later assignment hides the previous clone and shows the new one.
            _currentAnimationRoot.SkipLatestValueOnSubscribe().Take(1).Subscribe(root =>
            {
                root.gameObject.SetActive(true);
                _currentAnimationRoot.Pairwise().Subscribe(pair =>
                {
                    pair.Previous.gameObject.SetActive(false);
                    pair.Current.gameObject.SetActive(true);
                }).AddTo(this);
            }).AddTo(this);

            foreach (var root in _animations.Values)
            {
                // Every clone reports its user-data keys to CallBackUserData.
                root.FunctionUserData = CallBackUserData;
            }

            // Added at runtime, replacing anything assigned to this public field before Awake.
            BattleAvatarEffect = gameObject.AddComponent<BattleAvatarEffect>();
            _avatarAnimationActionController = new AvatarAnimationActionController();
            _maskEffect = GetComponent<MaskEffect>();
            
            WaitingMotion = new AvatarWaitingMotion(this);
            // Preloads the hit-effect sounds named by the serialized attack effect, so
            // _battleUnitAttackEffect must be set in the prefab.
            HitEffectSeInitialize();
        }

        /// <summary>
        /// Called by SpriteStudio for each user-data key frame. The text may hold several keys
        /// separated by newlines, and tabs are stripped; for example, "a_b\n\tc" yields the keys
        /// "a_b" and "c".
        /// </summary>
        public void CallBackUserData(Script_SpriteStudio_Root InstanceRoot, string PartsName, int PartsID,
            int AnimationNo, int FrameNoDecode, int FrameNoKeyData,
            Library_SpriteStudio.Data.AttributeUserData Data, bool FlagWayBack)
        {
            if (Data.Text == string.Empty)
            {
                return;
            }

            var data = Data.Text.Replace("\t", string.Empty);
            var splitData = data.Split('\n');

            foreach (var keyType in splitData)
            {
                // Blank lines, for example from a trailing newline, are skipped.
                if (keyType == string.Empty)
                {
                    continue;
                }

                string[] dataStr = keyType.Split('_');
                // Each key passes through all four handlers, and each handler ignores keys it does
                // not recognise. An exception is reported and skips the remaining handlers for
                // that key only; the loop continues with the next key.
                try
                {
                    CameraPerformance(dataStr);
                    AnimationPerformance(keyType, InstanceRoot, PartsID);
                    FireVoiceEvent(PartsName, keyType);
                    SoundEffectEvent(dataStr, InstanceRoot);
                }
                catch (Exception e)
                {
                    ResourceError.Show(this,
                        TextColorUtil.lime("発火キー処理エラー：") + "「{0}」が正しい書式かアニメーターに確認。\nエラーの詳細は次の別のエラーログを見てください",
                        TextColorUtil.cyan(keyType)
                    );
                    Debug.LogException(e, this);
                }
            }
        }

        /// <summary>
        /// Normal, Critical, Block and Miss play a hit effect on the target, while Heal and
        /// Resurrection have their own effects. Any other type returns an observable that completes
        /// without a value.
        /// </summary>
        public IObservable<Unit> PlayHitEffectToTarget(HitType hitResult)
        {
            switch (hitResult)
            {
                case HitType.Normal:
                case HitType.Critical:
                case HitType.Block:
                case HitType.Miss:
                    return HitEffectToTarget(hitResult);

                case HitType.Heal:
                    return RecoveryEffectToAsObservable();

                case HitType.Resurrection:
                    return ResurrectionEffectToAsObservable();
            }

            return Observable.Empty<Unit>();
        }

        /// <summary>
        /// Same mapping as PlayHitEffectToTarget, except that the four hit types play the field
        /// variant of the hit effect.
        /// </summary>
        public IObservable<Unit> PlayHitEffectToField(HitType hitResult)
        {
            switch (hitResult)
            {
                case HitType.Normal:
                case HitType.Critical:
                case HitType.Block:
                case HitType.Miss:
                    return HitEffectToField(hitResult);

                case HitType.Heal:
                    return RecoveryEffectToAsObservable();

                case HitType.Resurrection:
                    return ResurrectionEffectToAsObservable();
            }

            return Observable.Empty<Unit>();
        }


        private IObservable<Unit> HitEffectToTarget(HitType type)
        {
            return CreateSimpleObservable(() => BattleAvatarEffect.HitEffectToTarget(this, type));
        }


        private IObservable<Unit> HitEffectToField(HitType type)
        {
            return CreateSimpleObservable(() => BattleAvatarEffect.HitEffectToField(this, type));
        }

        public IObservable<Unit> PlayEffectToAsObservable(GameObject prefab)
        {
            return CreateSimpleObservable(() => BattleAvatarEffect.EffectTo(this, prefab));
        }

        private IObservable<Unit> RecoveryEffectToAsObservable()
        {
            return CreateSimpleObservable(() => BattleAvatarEffect.RecoveryEffectTo(this));
        }

        public IObservable<Unit> ResurrectionEffectToAsObservable()
        {
            return CreateSimpleObservable(() => BattleAvatarEffect.ResurrectionEffectTo(this));
        }

        public IObservable<Unit> JoinSubUnitEffectToAsObservable()
        {
            return CreateSimpleObservable(() => BattleAvatarEffect.JoinSubUnitEffectTo(this));
        }

        /// <summary>
        /// Runs the action synchronously at subscription time, then emits one Unit and completes.
        /// Each subscription plays the effect again, and nothing happens until someone subscribes.
        /// </summary>
        private IObservable<Unit> CreateSimpleObservable(Action func)
        {
            return Observable.Create<Unit>(observer =>
            {
                func();

                observer.OnNext(Unit.Default);
                observer.OnCompleted();

                return Disposable.Create(() => { });
            });
        }

        private void HitEffectSeInitialize()
        {
            BattleUnitAttackEffect.GetHitEffectNames()
                .ForEach(x => SoundPlayer.Instance.LoadHitEffectSound(x));
        }
    }
}
