/*
 * Abstract base view for the battle scene UI: subclasses supply the concrete parts (skill buttons,
 * pause button, start and wave animations, status detail windows, win/lose handling), and this
 * class holds the shared wiring. It places unit status windows and fly texts under serialized
 * nodes, converts stage world positions to UI canvas positions, and turns a tap on a unit into an
 * enemy focus change. Most animation calls go to _uiAnimationController and come back as UniRx
 * observables that callers chain on. Hit fly texts come from a pool built in Awake, so Awake must
 * run before any PlayHitFlyText call. Battle state is read from the BattleController.Instance
 * singleton.
 */
namespace UI.Scripts.Page
{
    using System;
    using System.Collections.Generic;
    using BattleStage.Scripts;
    using BattleStage.Scripts.Avatar;
    using BattleStage.Scripts.Controller;
    using BattleStage.Scripts.Domain.Item;
    using BattleStage.Scripts.Domain.Models;
    using BattleStage.Scripts.Sound;
    using BattleStage.Scripts.Utils;
    using Program.Scripts.Domains.Battle;
    using Program.Scripts.Domains.Character;
    using UI.Scripts.Interfaces.Battle;
    using UI.Scripts.Parts;
    using UI.Scripts.Parts.Battle;
    using UI.Scripts.Parts.BattleStatusDetail;
    using UI.Scripts.Parts.BattleStatusFlyText;
    using UI.Scripts.Sound;
    using UI.Scripts.Utils;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;
    using Vexe.Runtime.Extensions;

    /// <summary>
    /// バトルシーンUIのView.
    /// </summary>
    public abstract class BattleUiView : MonoBehaviour
    {
        #region SerializeFields

        /// <summary>
        /// エラーパネル.
        /// </summary>
        [SerializeField]
        [Header("エラーコントローラー")]
        private GameObject _ErrorController;

        /// <summary>
        /// チャットボタン
        /// </summary>
        [SerializeField]
        [Header("チャットボタン")]
        private NodeFactory _chatButtonNode;

        /// <summary>
        /// No UIボタン.
        /// </summary>
        [SerializeField]
        [Header("NoUIボタン")]
        protected Button _noUIButton;

        /// <summary>
        /// UIカメラ.
        /// </summary>
        [SerializeField]
        [Header("UiCamera")]
        private Camera _uiCamera;

        /// <summary>
        /// UICanvas取得用.
        /// </summary>
        [SerializeField]
        [Header("SubUiCanvas")]
        private RectTransform _uiCanvas;

        /// <summary>
        /// BGM id handed to SoundPlayer.PlayBgm in PlayVictorySounds.
        /// </summary>
        private const int WIN_BGM_ID = 5;
        /// <summary>
        /// Animator state name kept protected so subclasses can reach it.
        /// </summary>
        protected const string BATTLE_START_ANIMATION_STATE = "BattleStart_Common";
        /// <summary>
        /// Seconds that GetWinAnimationChain waits before subscribing to the character victory
        /// motions, so they start 1.0 s after the UI win animation begins.
        /// </summary>
        protected const float CHARACTER_WINNING_ANIMATION_DELAY = 1.0f;
        #endregion

        #region Field

        /// <summary>
        /// UI全体に対するアニメーションはアニメーションコントローラをViewに配置して実行します.
        /// </summary>
        [SerializeField]
        [Header("UIアニメーションコントローラ")]
        protected BattleUiAnimationController _uiAnimationController;

        /// <summary>
        /// フライテキスト表示領域.
        /// </summary>
        [SerializeField]
        [Header("フライテキストNode")]
        private Transform _flyTextNode;

        /// <summary>
        /// ダメージフライテキストのPrefab.
        /// </summary>
        [SerializeField]
        [Header("ダメージフライテキスト")]
        private GameObject _battleHitFlyTextGroupPrefab;

        /// <summary>
        /// 状態異常フライテキストのPrefab.
        /// </summary>
        [SerializeField]
        [Header("状態異常フライテキスト")]
        private GameObject _battleStatusFlyTextPrefab;

        /// <summary>
        /// バトル時のステータス表示領域.
        /// </summary>
        [SerializeField]
        [Header("バトルステータスNode")]
        private Transform _battleStatusNode;

        /// <summary>
        /// バトル時のユニットステータスPrefab(プレイヤー).
        /// </summary>
        [SerializeField]
        [Header("バトルステータスPlayer")]
        private GameObject _battleUnitStatusPlayer;

        /// <summary>
        /// バトル時のユニットステータスPrefab(エネミー).
        /// </summary>
        [SerializeField]
        [Header("バトルステータスOpponent")]
        private GameObject _battleUnitStatusOpponent;

        /// <summary>
        /// Built in Awake and used by PlayHitFlyTextAsObservable. Groups are parented under
        /// _flyTextNode and receive Initialize(this) when the pool creates them.
        /// </summary>
        private ComponentPool<BattleHitFlyTextGroup> _hitFlyTextPool;

        #endregion

        #region Properties

        /// <summary>
        /// UICamera.
        /// </summary>
        public Camera UICamera => _uiCamera;

        /// <summary>
        /// ステージカメラ.
        /// </summary>
        private Camera _stageCamera => BattleController.Instance.GameCamera;

        #endregion

        #region MonoBehaviour
        /// <summary>
        /// AddTo(this) ties the pool's disposal to this component's destruction. The chat button
        /// node is made active as soon as the view wakes.
        /// </summary>
        private void Awake()
        {
            _chatButtonNode.Instance.SetActive(true);
            _hitFlyTextPool = new ComponentPool<BattleHitFlyTextGroup>(
                _battleHitFlyTextGroupPrefab.GetComponent<BattleHitFlyTextGroup>(),
                _flyTextNode,
                instance => instance.Initialize(this)
            )
                .AddTo(this);
        }

        /// <summary>
        /// Runs every frame outside PvP. In PvP, tapping never changes the focus target.
        /// </summary>
        private void Update()
        {
            if (BattleController.Instance.Type == BattleType.PvP) {
                return;
            }

            bool tapInputFlag = false;

            // Only the first touch is read, and only in its Began phase, so a finger held down
            // refocuses once. Mouse input does not count here because touchCount stays zero.
            tapInputFlag = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;

            if (tapInputFlag)
            {
                ForcusTargetEnemy();
            }
        }

        /// <summary>
        /// Casts a ray from the touched screen point through the stage camera and passes the first
        /// BattleUnit it hits to the enemy party controller as the new focus target.
        /// </summary>
        private void ForcusTargetEnemy()
        {
            Vector2 position = Input.GetTouch(0).position;
            // z is left at zero. ScreenPointToRay only needs the pixel x and y to build the ray.
            Vector3 p = new Vector3(position.x, position.y);
            Ray ray = BattleController.Instance.GameCamera.ScreenPointToRay(p);

            // 遠くの敵・味方でもすべてタップ反応させたいため、距離の指定はしない.
            // また、オーグはタップ反応させたいため、レイヤーをAvatarに限定して上書き.
            RaycastHit hit;
            // In the tutorial, only colliders on the Avatar_Overlay layer can be hit. In every
            // other battle type, ~0 sets every bit, so all layers are tested.
            LayerMask layerMask = (BattleController.Instance.Type == BattleType.Tutorial) ?
                LayerMask.GetMask(new string[] { "Avatar_Overlay" }) : ~0;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask)) {
                GameObject g = hit.collider.gameObject;
                // The BattleUnit must sit on the same GameObject as the hit collider. Hits with no
                // such component, or whose unit reports Exists as false, leave the focus
                // unchanged.
                BattleUnit unit = g.GetComponent<BattleUnit>();
                if (unit != null && unit.Exists) {
                    BattleController.Instance.EnemyPartyController.UpdateFocusTarget(unit);
                }
            }
        }
        #endregion

        #region AutoBattle

        /// <summary>
        /// 自動戦闘用toggle.
        /// </summary>
        public abstract Toggle GetBattleAutoToggle();

        /// <summary>
        /// 戦闘速度変更用toggle.
        /// </summary>
        public abstract Toggle GetBattleSpeedToggle();

        #endregion

        #region InputEvent

        /// <summary>
        /// プリロード
        /// </summary>
        public void PreloadOracleAssistResources(CharacterType leaderType)
        {
            // Delegates to the animation controller so the leader's oracle assist assets are ready
            // before PlayOracleAssistInvokeAnimation is used.
            _uiAnimationController.InitOracleAssist(leaderType);
        }

        public IObservable<Unit> PlayOracleAssistInvokeAnimation(bool isEnemy, CharacterType type)
        {
            return _uiAnimationController.PlayOracleAssistInvokeAnimation(isEnemy, type);
        }
        #endregion

        #region UnitStatusWindow
        /// <summary>
        /// バトルUnitのステータス表示生成処理.
        /// </summary>
        /// <param name="menberNum">ユニット番号.</param>
        /// <returns>BattleUnitStatus.</returns>
        public BattleUnitStatus AddBattleUnitStatus(int menberNum, bool isEnemy)
        {
            // Instantiated under _battleStatusNode with worldPositionStays false, so the prefab
            // keeps its local layout inside that node.
            GameObject prefab = isEnemy ? Instantiate(_battleUnitStatusOpponent, _battleStatusNode, false) : Instantiate(_battleUnitStatusPlayer, _battleStatusNode, false);
            // Names make entries easy to tell apart in the hierarchy; member 2 on the enemy side
            // becomes "BattleUnitStatusOpponent_2".
            prefab.name = isEnemy ? "BattleUnitStatusOpponent_" + menberNum : "BattleUnitStatusPlayer_" + menberNum;
            return prefab.GetComponent<BattleUnitStatus>();
        }

        /// <summary>
        /// [クラススキル]ステータスウィンドウ表示.
        /// </summary>
        public void ShowBattleUnitStatuses()
        {
            // Shown or hidden by scale (one or zero) rather than by active state, so the status
            // objects stay active. Each one then recalculates its own visibility.
            _battleStatusNode.gameObject.transform.localScale = Vector3.one;
            UpdateAllBattleUnitStatuses();
        }

        /// <summary>
        /// [クラススキル]ステータスウィンドウ非表示.
        /// </summary>
        public void HideBattleUnitStatuses()
        {
            _battleStatusNode.gameObject.transform.localScale = Vector3.zero;
            UpdateAllBattleUnitStatuses();
        }

        private void UpdateAllBattleUnitStatuses()
        {
            // Enumerating a Transform visits direct children only. Children without a
            // BattleUnitStatus component are skipped.
            foreach (Transform battleUnitStatus in _battleStatusNode.gameObject.transform)
            {
                BattleUnitStatus battleUnitStatusComponent = battleUnitStatus.gameObject.GetComponent<BattleUnitStatus>();
                if (battleUnitStatusComponent == null)
                {
                    continue;
                }
                battleUnitStatusComponent.UpdateStatusVisibility();
            }
        }

        /// <summary>
        /// スキルボタンを生成
        /// 複数生成可能
        /// </summary>
        /// <param name="viewModel"></param>
        public abstract ActiveSkillButtonGroupView CreateSkillButton(IActiveSkillButtonGroupViewModel viewModel);

        #endregion

        #region Tap

        /// <summary>
        /// タップ待ちアニメーション実行.
        /// </summary>
        /// <returns>終了通知.</returns>
        public IObservable<Unit> PlayTapWaitAnimation()
        {
            return _uiAnimationController.PlayTapWaitAnimation();
        }
        #endregion

        #region FlyText

        /// <summary>
        /// フライテキストを生成する
        /// </summary>
        /// <param name="target">フライテキスト表示位置</param>
        /// <param name="onApplyStatusAsObservable">表示するフライテキストの通知</param>
        public void CreateBattleStatusFlyText(GameObject target, IObservable<StatusFlyTextParam> onApplyStatusAsObservable)
        {
            // A new status fly text is instantiated under _flyTextNode for every call, with no
            // pooling. Bind hands it the target object, the stream of status parameters and this
            // view.
            var obj = Instantiate(_battleStatusFlyTextPrefab, _flyTextNode.transform, false);
            var statusFlyText = obj.GetComponent<BattleStatusFlyText>();
            statusFlyText.Bind(target, onApplyStatusAsObservable, this);
        }

        /// <summary>
        /// HITダメージフライテキスト
        /// </summary>
        /// <param name="data">ヒットデータ</param>
        /// <param name="target">表示ターゲット</param>
        public IObservable<Unit> PlayHitFlyText(HitData data, Transform target)
        {
            // Defer postpones renting a pooled group until subscription, and each subscription
            // rents its own group. The returned stream ends when the fly text finishes, so callers
            // can wait on it.
            return Observable.Defer(() => PlayHitFlyTextAsObservable(data, target));
        }

        /// <summary>
        /// Emits one Unit at once and, while emitting, starts the fly text on a separate
        /// subscription. The returned stream therefore completes without waiting for the text to
        /// finish.
        /// </summary>
        public IObservable<Unit> PlayHitFlyTextNoWait(HitData data, Transform target)
        {
            return Observable
                .ReturnUnit()
                .Do(_ =>
                {
                    PlayHitFlyTextAsObservable(data, target).Subscribe();
                });
        }

        private IObservable<Unit> PlayHitFlyTextAsObservable(HitData data, Transform target)
        {
            // Reactivates the node in case HideBattleFlyText turned it off, so rented groups are
            // visible.
            ShowBattleFlyTextNodes();

            var battleHitFlyTextGroup = _hitFlyTextPool.Rent();
            // Quantity is cast to int before display.
            return battleHitFlyTextGroup.PlayAsObservable(data.HitTextType, target, (int)data.Quantity, data.AdvantageType)
                .DoOnCompleted(() =>
                {
                    _hitFlyTextPool.Return(battleHitFlyTextGroup);
                })
                .DoOnCancel(() =>
                {
                    _hitFlyTextPool.Return(battleHitFlyTextGroup);
                });
        }


        /// <summary>
        /// キャンバスにアタッチしてあるフライテキストの表示を有効にする
        /// </summary>
        public void ShowBattleFlyTextNodes()
        {
            // Turning on the node shows every fly text under it, pooled hit texts and status texts
            // alike.
            _flyTextNode.gameObject.SetActive(true);
        }
        #endregion

        #region HPGauge

        /// <summary>
        /// UIパーティHPゲージ更新.
        /// </summary>
        /// <param name="ratioOfPlayer">プレイヤーのHP割合.</param>
        /// <param name="ratioOfEnemy">敵のHP割合.</param>
        public virtual void UpdatePartyHPGauge(float ratioOfPlayer, float ratioOfEnemy)
        {
        }
        #endregion

        #region Item & Gold


        /// <summary>
        /// 本部ドロップ時のヘッダー表示更新.
        /// </summary>
        /// <param name="item">アイテム.</param>
        public virtual void UpdateDropItemHeader(DropItem item)
        {
        }

        /// <summary>
        /// ゴールド入手時のヘッダー表示更新.
        /// </summary>
        /// <param name="gold">ゴールド.</param>
        public virtual void UpdateDropGoldHeader(int gold)
        {
        }

        /// <summary>
        /// フライテキストの表示を非表示にする
        /// </summary>
        public void HideBattleFlyText()
        {
            // Hides every fly text under the node, including any that are still playing. The next
            // hit fly text turns the node back on.
            _flyTextNode.gameObject.SetActive(false);
        }

        #endregion

        #region SkilllCutIn

        /// <summary>
        /// SkillカットインAnimation再生.
        /// </summary>
        /// <returns>Skillカットイン再生終了通知.</returns>
        public IObservable<Unit> PlaySkillCutInAnimationAsObservable(IBattleUiAnimationSkillCutInViewModel viewModel)
        {
            // Deferred so the cut-in voice is requested at subscription time, in step with the
            // animation, not when this method is called.
            IObservable<Unit> commonSkillCutInInvokeObserver = Observable.Defer(() =>
            {
                UnitID unitId = viewModel.UnitID;

                BattleVoiceJudgment.Instance.RequestVoicePlay(VoiceType.SkillCutIn, unitId);

                return Observable.ReturnUnit();
            });

            // Merge subscribes to both at once. The voice branch emits and completes immediately,
            // so the merged stream ends when the controller's cut-in animation completes.
            return Observable.Merge(commonSkillCutInInvokeObserver, _uiAnimationController.PlaySkillCutInAnimationAsObservable(viewModel));
        }

        public void PlaySkillNameFrame(string skillName)
        {
            // Plays the skill name frame through the animation controller and returns nothing to
            // wait on.
            _uiAnimationController.PlaySkillNameFrame(skillName);
        }
        #endregion

        #region Utils
        /// <summary>
        /// ステージのワールド座標をUIキャンバス座標に変換する.
        /// </summary>
        /// <param name="ancrPoint">対象ステージのワールド座標.</param>
        /// <returns>変換後UIキャンバス座標.</returns>
        public Vector2 ChangeCanvasPoint(Vector3 ancrPoint)
        {
            // First step: world position to screen pixels through the stage camera the units are
            // rendered with.
            Vector2 sp = RectTransformUtility.WorldToScreenPoint(this._stageCamera, ancrPoint);
            Vector2 cp;
            // Second step: screen pixels to a local point in _uiCanvas, measured from its pivot,
            // using the UI camera. The bool result of this call is not checked, so cp is returned
            // as written.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(this._uiCanvas, sp, this._uiCamera, out cp);
            return cp;
        }
        #endregion

        #region WinAnimation

        /// <summary>
        /// プレイヤー勝利アニメーション再生.
        /// </summary>
        /// <returns>終了通知.</returns>
        public IObservable<Unit> PlayWinAnimation()
        {
            return _uiAnimationController.PlayWinAnimation();
        }

        protected void PlayVictorySounds()
        {
            // Victory jingle first, then the win BGM, with this view passed to PlayBgm.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.BattleVictory);
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(WIN_BGM_ID, this);
        }

        /// <summary>
        /// Each player party unit clears the effects on its waiting motion and plays the win
        /// animation. One randomly chosen living unit then gets a victory voice request.
        /// </summary>
        protected void PlayVictoryMotions()
        {
            // PlayerModelAnimationのみ流す
            var partyUnits = BattleController.Instance.PlayerPartyController.GetBattleUnits();
            partyUnits.Foreach(x =>
            {
                x.Avater.WaitingMotion.RemoveAllEffects();
                x.Avater.Play(AvatarAnimationType.win, false);
            });

            VoiceType voiceType = VoiceType.Victory;
            // The subclass's IsNarrowVictory switches the voice from Victory to NarrowVictory.
            if (IsNarrowVictory())
            {
                voiceType = VoiceType.NarrowVictory;
            }
            
            BattleVoiceJudgment.Instance.RequestVoicePlay(voiceType, BattleHelper.RandomForView(BattleController.Instance.PlayerPartyController.AliveBattleUnits).UnitID);
        }
        
        public IObservable<Unit> GetWinAnimationChain()
        {
            // Created lazily, so the motions and voice start only when this stream is subscribed.
            // It then emits one Unit and completes.
            IObservable<Unit> effectObserber = Observable.Create<Unit>(obserable =>
            {
                PlayVictoryMotions();
                obserable.OnNext(Unit.Default);
                obserable.OnCompleted();
                return Disposable.Empty;
            });
            
            // The UI win animation starts at once, and the character motions are subscribed
            // CHARACTER_WINNING_ANIMATION_DELAY seconds later. The merged stream completes after
            // both have completed. Victory sounds are not part of this chain.
            return Observable.Merge(
                PlayWinAnimation(),
                effectObserber.DelaySubscription(TimeSpan.FromSeconds(CHARACTER_WINNING_ANIMATION_DELAY))
            );
        }

        /// <summary>
        /// Decided by each subclass; it selects between the Victory and NarrowVictory voice in
        /// PlayVictoryMotions.
        /// </summary>
        protected abstract bool IsNarrowVictory();

        #endregion
        /// <summary>
        /// バトル開始アニメーション再生.
        /// </summary>
        /// <returns>バトルアニメーション終了通知.</returns>
        public abstract IObservable<Unit> PlayBattleStartAnimation(int maxWaveCount, bool isBoss);

        /// <summary>
        /// Subclasses provide the fight, wave change and start animations as observables that
        /// complete when the animation ends.
        /// </summary>
        public abstract IObservable<Unit> PlayFightAnimation();

        public abstract IObservable<Unit> PlayMoveWaveAnimation(bool isBoss);

        /// <summary>
        /// ポーズボタン生成.
        /// </summary>
        public abstract void CreateBattlePauseButton();
        /// <summary>
        /// Subclass hooks that build or expose concrete UI parts; the shared code here does not
        /// depend on their layout.
        /// </summary>
        public abstract void CreateBattleHeaderUiBase();
        public abstract GameObject GetBattleTimelinePartsNode();
        public abstract GameObject GetBattleOracleAssistButtonGroupPartsNode();
        public abstract ActiveSkillTooltipView GetActiveSkillTooltip();
        /// <summary>
        /// バトルステータス詳細ウィンドウ取得.
        /// </summary>
        /// <returns>バトルステータス詳細ウィンドウ</returns>
        public abstract BattleStatusDetail GetBattleUnitStatusDetailWindowPlayer();
        public abstract BattleStatusDetail GetBattleUnitStatusDetailWindowOpponent();
        public abstract Button GetCloseStatusDetailButton();
        public abstract void CreateBattleTurnText();
        /// <summary>
        /// Win and lose handling are left entirely to the subclass, including any use of
        /// PlayVictorySounds or GetWinAnimationChain.
        /// </summary>
        public abstract void BattleWinProcess(IBattleProcessData battleData);
        public abstract void BattleLoseProcess(IBattleProcessData data);
        public abstract BattleSystemNotificationMessage GetBattleSystemNotifyMessage();

        /// <summary> バトルUIのクラススキルアイコン表示ボタングループパーツ 範囲外の場合NULL </summary>
        [Serializable]
        protected class BattleActiveSkillButtonGroupPartsNodes
        {
            // クラススキルアイコン,クラススキル効果メッセージ
            // ※バトルボタンが複数ならボタン順　※変更しないならNULLを入れる
            [SerializeField] List<GameObject> ButtonGroupPartsNode;

            /// <summary>
            /// Any index at or past the end of the list returns null. Entries inside the list may
            /// also be null where a button's parts are not replaced.
            /// </summary>
            public GameObject Get(int index) {
                if (index >= ButtonGroupPartsNode.Count) {
                    return null;
                }

                return ButtonGroupPartsNode[index];
            }
        }
    }
}
