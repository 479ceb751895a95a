/*
 * Keeps a status panel over a BattleUnit every frame and decides whether it shows by combining
 * several inputs: the appear/hide events from AnimationRouter, the avatar's visibility, whether
 * the avatar's current animation type allows the status, explicit Show/Hide calls, and a
 * one-second hold after an HP gauge change. Each input ends in ShouldActivateStatus, and
 * SetAlphaVisible applies the result through scale, Animator speed and CanvasGroup alpha together.
 * Awake creates the AnimatorController that Start and the visibility code use. Bind wires all the
 * subscriptions and destroys the panel when its unit is destroyed.
 */
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Models;
using UI.Scripts.Page;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// バトル中ユニットステータス
    /// </summary>
    public class BattleUnitStatus : MonoBehaviour
    {
        const string SHOW_ANIMATION_PLAYER = "BattleUnitStatusPlayer";
        const string SHOW_ANIMATION_OPPONENT = "BattleUnitStatusOpponent";
        
        /// <summary>
        /// DecideAnimationState returns these transition variants when its isForce argument is
        /// true.
        /// </summary>
        const string SHOW_ANIMATION_PLAYER_TRANSITION = "BattleUnitStatusPlayer_Transition";
        const string SHOW_ANIMATION_OPPONENT_TRANSITION = "BattleUnitStatusOpponent_Transition";

        // HPゲージアニメーションの最大値[s]
        const float GAUGE_ANIME_WAIT_SECONDS = 1.0f;

        [SerializeField]
        NodeFactory IconGroup;
        [SerializeField]
        Text _levelText;
        [SerializeField]
        BattleUnitHpGauge _hpGauge;

        BattleUiView _uiView;

        bool _isEnemy;
        BattleUnit _battleUnit;
        AnimatorController _animatorController;

        bool _isShowing;                // ステータスボード表示フラグ
        bool _superiorHideFlag;         // より上位から依頼されているhideステータスフラグ
        bool _defaultVisibleState;      // 「表示を維持」アニメーションによる表示状態維持用フラグ

        float _maxOpacity;              // 2D表示時にアルファチャンネルにかける値
        /// <summary>
        /// Time.time when a gauge animation last forced the panel visible. For one second after
        /// that moment the panel shows no matter what the other flags say; writing 0 ends the hold
        /// once the game has run for more than a second.
        /// </summary>
        float _lastGaugeAnimatingAt = 0f;    // 前回HPゲージアニメーション終了時刻

        public float MaxOpacity
        {
            get { return _maxOpacity; }
            set
            {
                // Clamped to 0..1, so 1.5 becomes 1. It is applied at once, so a panel already
                // showing picks up the new alpha.
                _maxOpacity = Mathf.Clamp01(value);
                UpdateStatusVisibility();
            }
        }

        /// <summary>
        /// BattleUnitのステータス表示状態を紐づける
        /// </summary>
        public void Bind(BattleUnit battleUnit, BattleUiView uiNode)
        {
            _battleUnit = battleUnit;
            var characterUnit = battleUnit.Character;
            // Adds the character's name to the GameObject name, which the destroy log below
            // prints.
            name += ":" + characterUnit.MasterData.Name;

            _isEnemy = battleUnit.IsEnemy;
            _uiView = uiNode;
            // Repositions the panel every frame. The subscription is tied to the BattleUnit, so it
            // ends when the unit is destroyed.
            Observable.EveryUpdate()
                .Subscribe(_=> SetViewPoint(_battleUnit))
                .AddTo(_battleUnit);
            
            //BattleUnitが破壊された時に破壊
            _battleUnit.OnDestroyAsObservable()
                .Subscribe(_ =>
                {
                    Debug.Log($"{name}は破棄されました。");
                    Destroy(gameObject);
                })
                .AddTo(this);

            // CharacterUnitの状態を反映
            _levelText.text = characterUnit.Status.Level.ToString();
            _hpGauge.GaugeMaxValue = characterUnit.Status.MaxHP;
            // 状態異常等アイコンアニメーションの紐づけ
            IconGroup.Instance.GetComponent<BattleUnitStatusIconGroup>().Bind(_battleUnit.OnUpdateStatusListAsObservable());
            
            // ステータスボードアニメーションの紐づけ
            var statusShowAsObservable = AnimationRouter.GetInstance().AppearanceBattleUnitStatusAsObservable
                .Select(_ => true)
                .Merge(AnimationRouter.GetInstance().HideBattleUnitStatusAsObservable
                               .Select(_ => false))
                .ToReadOnlyReactiveProperty()
                .AddTo(this);
            // ToReadOnlyReactiveProperty keeps the latest event, true for appear and false for
            // hide. DistinctUntilChanged drops repeats, so the show animation plays only when the
            // state really changes.
            statusShowAsObservable
                .DistinctUntilChanged()
                .Subscribe(isVisible =>
                {
                    _defaultVisibleState = isVisible;
                    PlayStatusShowAnimation(isVisible);
                })
                .AddTo(this);
            
            // 表示有無フラグ
            _battleUnit.Avater.IsVisible.Subscribe(isVisible =>
            {
                // 非表示になったらHPゲージアニメーションの遅延フラグを解除
                if (!isVisible) _lastGaugeAnimatingAt = 0f;
                UpdateStatusVisibility();
            }).AddTo(this);

            // 上位のアニメーション有無フラグ（タレント目玉時など）
            var superiorShowStatus = battleUnit.Avater.CurrentAnimationType
                .Select(AvatarAnimationTypeExtenion.IsShowUnitStatusType);
            
            // _superiorHideFlag is the inverse of IsShowUnitStatusType for the current animation
            // type. Show and Hide override it until the type changes to a new value.
            superiorShowStatus
                .DistinctUntilChanged()
                .Subscribe(isVisible =>
                {
                    _superiorHideFlag = !isVisible;
                    UpdateStatusVisibility();
                })
                .AddTo(this);
        }

        /// <summary>
        /// 指定の割合までHPゲージを遷移させる
        /// </summary>
        public IObservable<Unit> PlayHpGaugeAnimation(BattleUnit unit, float hpRate)
        {
            // Concat runs the two steps in order: first it starts the hold and shows the panel,
            // then it runs the gauge tween. DoOnCompleted fires when that tween completes.
            return Observable
                .Concat(
                    SetVisibleForAnimation(true),
                    _hpGauge.UpdateHPGaugeByRate(hpRate)
                )
                .DoOnCompleted(() =>
                {
                    // 非表示なら遅延フラグを解除して表示を更新
                    if (!_battleUnit.Avater.IsVisible.Value)
                    {
                        _lastGaugeAnimatingAt = 0f;
                        UpdateStatusVisibility();
                        return;
                    }

                    // 一定時間経過したら表示更新
                    Observable
                        .ReturnUnit()
                        .Delay(System.TimeSpan.FromSeconds(GAUGE_ANIME_WAIT_SECONDS))
                        .Take(1)
                        .Subscribe(_ => SetVisibleForAnimation(false).Subscribe());
                });
        }

        /// <summary>
        /// Returns a one-item observable that acts only when subscribed. With true it starts the
        /// one-second hold at Time.time, and with either value it re-evaluates visibility. The
        /// false call made one second after a visible gauge change finds the hold expired, so the
        /// panel hides unless the other flags keep it shown.
        /// </summary>
        IObservable<Unit> SetVisibleForAnimation(bool visible)
        {
            return Observable.ReturnUnit()
                .Do(x =>
                {
                    // 表示開始時は前回終了時刻を現時刻に更新
                    if (visible) _lastGaugeAnimatingAt = Time.time;
                    UpdateStatusVisibility();
                });
        }
        
        public IObservable<Unit> OnClickStatusIconAsObservable()
        {
            return IconGroup.Instance.GetComponent<BattleUnitStatusIconGroup>().OnClickStatusIconAsObservable();
        }

        /// <summary>
        /// 現在のアニメーションタイプによらず状態アイコンを表示
        /// </summary>
        public void Show()
        {
            // Stays cleared until the avatar's animation type changes to a new value and the
            // subscription in Bind sets the flag again.
            _superiorHideFlag = false;
            UpdateStatusVisibility();
        }
        
        /// <summary>
        /// 現在のアニメーションタイプによらず状態アイコンを非表示
        /// </summary>
        public void Hide()
        {
            _superiorHideFlag = true;
            UpdateStatusVisibility();
        }
        
        void SetViewPoint (BattleUnit target)
        {
            var avater = target.Avater;
            var position = avater.GetEffectViewTypePosition(PositionType.Top);
            // When the avatar has no Top position, the panel stays where it was.
            if (position == null)
            {
                return;
            }
            
            transform.localPosition = _uiView.ChangeCanvasPoint(position.position);
        }


        void Start()
        {
            _defaultVisibleState = false;
            _superiorHideFlag = false;
            _lastGaugeAnimatingAt = 0f;
            
            _maxOpacity = 1.0f;
            // Hides the panel directly through scale, speed and alpha, without asking
            // ShouldActivateStatus.
            SetAlphaVisible(false);
        }

        bool ShouldActivateStatus()
        {
            // 遅延フラグが有効ならステータス表示を優先して有効化
            var sa = Time.time - _lastGaugeAnimatingAt;
            // The hold beats every other check. With Time.time at 10.4 and _lastGaugeAnimatingAt
            // at 10.0, sa is 0.4 and the panel shows even if the avatar is hidden. A negative sa
            // is ignored.
            if (sa >= 0f && sa < GAUGE_ANIME_WAIT_SECONDS) return true;
            
            // After the hold, a parent at zero scale, a hidden avatar or _superiorHideFlag each
            // hide the panel; otherwise the latest appear/hide event decides.
            var scaleZero = transform.parent.localScale == Vector3.zero;
            if (scaleZero) return false;
            
            var isVisible = _battleUnit.Avater.IsVisible;
            if (!isVisible.Value) return false;
            if (_superiorHideFlag) return false;
            return _defaultVisibleState;
        }

        // アニメーション再生を経ない、ステータス表示状態の切り替え処理
        public void UpdateStatusVisibility()
        {
            var shouldBeActivated = ShouldActivateStatus();
            
            // ステータス表示の切り替え
            ChangeStatusVisibilty(shouldBeActivated);
        }

        void PlayStatusShowAnimation(bool isVisible)
        {
            _defaultVisibleState = isVisible;
            
            var shouldBeActivated = ShouldActivateStatus();

            // ステータス表示の切り替え
            ChangeStatusVisibilty(shouldBeActivated);

            // When the panel is shown, the state plays at normal speed. Otherwise the state is
            // started with speed 0, so it stays frozen until SetAlphaVisible later sets the speed
            // to 1.
            if (shouldBeActivated)      // アニメーション再生
            {
                _animatorController.Target.speed = 1;
                // isForce is true when the outcome matches the request: an appear that shows, or a
                // hide that hides, picks the _Transition name. An appear blocked by another flag
                // picks the plain name.
                _animatorController.Play(DecideAnimationState(_isEnemy, shouldBeActivated == isVisible));
            }
            else                        // アニメーションはオブジェクトが表示されてから必要になるので一時停止
            {
                _animatorController.Target.speed = 0;
                _animatorController.PlayAsObservable(DecideAnimationState(_isEnemy, shouldBeActivated == isVisible));
            }
        }

        /// <summary>
        /// ステータス表示状態の切り替え
        /// </summary>
        void ChangeStatusVisibilty(bool visible)
        {
            SetAlphaVisible(visible);
        }

        /// <summary>
        /// 2Dステータス表示の切り替え
        /// </summary>
        void SetAlphaVisible(bool visible)
        {
            // Hiding sets scale, Animator speed and alpha to zero together; showing restores scale
            // 1, speed 1 and alpha _maxOpacity. With a MaxOpacity of 0.5, for example, the panel
            // shows at half alpha.
            gameObject.transform.localScale = visible ? Vector3.one : Vector3.zero;
            _animatorController.Target.speed = visible ? 1 : 0;
            gameObject.GetComponent<CanvasGroup>().alpha = visible ? _maxOpacity : 0f;
        }
        
        string DecideAnimationState(bool isEnemy, bool isForce)
        {
            if (isForce)
            {
                return isEnemy ? SHOW_ANIMATION_OPPONENT_TRANSITION : SHOW_ANIMATION_PLAYER_TRANSITION;
            }
            
            return isEnemy ? SHOW_ANIMATION_OPPONENT : SHOW_ANIMATION_PLAYER;
        }

        void Awake()
        {
            // Created in Awake because Start, SetAlphaVisible and PlayStatusShowAnimation all
            // depend on it; AddTo disposes it together with this component.
            _animatorController = new AnimatorController(GetComponent<Animator>()).AddTo(this);
        }
    }
}
