/*
 * Drives one icon on the battle timeline. SetImageData shows the portrait, and the Animator plays
 * the turn, attack and defeat states. DOTween tweens zoom, slide or fade the icon to a new slot.
 * Every tween builder returns its Tween through BindCallback, which attaches an Animator state:
 * the icon becoming next to act switches to Turn when its tween completes, and any other icon
 * switches to Idle when its tween starts. The size of each slot depends only on the isNextIcon
 * flag: 1.0 for the next slot and 0.65 for the others. All Animator calls are skipped when no
 * Animator is assigned.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// バトルタイムラインにあるキャラのアイコン、敵のアイコン
    /// </summary>
    public class BattleTimelineImage : MonoBehaviour
    {
        /// <summary>
        /// Scale for the next-to-act slot; every tween builder picks between this and
        /// OTHER_POSITION_SCALE by isNextIcon.
        /// </summary>
        private const float NEXT_POSITION_SCALE = 1.0f;
        private const float OTHER_POSITION_SCALE = 0.65f;

        [SerializeField] private Image _characterIcon;
        [SerializeField] private Image _enemyIcon;

        [SerializeField] private Animator Animator;
        [SerializeField] private CanvasGroup CanvasGroup;
        
        /// <summary>
        /// Each member's integer value is its index into AnimationKeyList, so both lists must keep
        /// the same order and length; a member with no matching string makes Play or PlayAsync
        /// throw an index error.
        /// </summary>
        public enum AnimationKey
        {
            Turn,   // 予定
            Idle,   // スタンドバイ
            Attack, // 攻撃

            Dead,   // 戦闘不能
            
            Swap_Out, // 交代時戦闘不能
            Swap_In,  // 交代時戦闘回復
        }
        private static readonly string[] AnimationKeyList = new []
        {
            "BattleTimelineImage_Turn",    // Turn
            "BattleTimelineImage_Idle",    // Idle
            "BattleTimelineImage_Attack",  // Attack
            "BattleTimelineImage_Dead",    // Dead
            "BattleTimelineImage_Swap_Out",// Swap_Out
            "BattleTimelineImage_Swap_In",  // Swap_In
        };

        /// <summary>
        /// Set by SetImageData and read by GetId and PlayAttackAnimation, so it has to be set
        /// before either is called.
        /// </summary>
        private BattleTimeline.TimelineImageData _imageData;

        /// <summary>
        /// Kept so that a new zoom-in can first drive the previous one to its end state.
        /// </summary>
        private Tween _zoomInSequence;      // ズームインシーケンス

        public int GetId() => _imageData.Id;

        public void SetImageData(BattleTimeline.TimelineImageData imageData)
        {
            _imageData = imageData;
            // OracleAssist entries return before the character icon is assigned or activated, so
            // _characterIcon keeps whatever sprite and active state it already had.
            if (_imageData. Type == BattleTimeline.ImageType.OracleAssist)
            {
                return;
            }
            _characterIcon.sprite = imageData.Icon;
            _characterIcon.gameObject.SetActive(true);
        }

        /// <summary>
        /// バトル中攻撃時にタイムラインのアニメーションの再生。
        /// </summary>
        public IEnumerator PlayAttackAnimation()
        {
            // Turn is only an initial value: each handled type overwrites it, and unhandled types
            // leave through yield break without playing anything.
            var key = AnimationKey.Turn;
            switch (_imageData.Type)
            {
                // キャラ
                case BattleTimeline.ImageType.Player:
                // 敵
                case BattleTimeline.ImageType.Enemy:
                // ライバル
                case BattleTimeline.ImageType.Rival:
                    key = AnimationKey.Attack;
                    break;
                // OracleAssist plays the Swap_Out state instead of Attack.
                case BattleTimeline.ImageType.OracleAssist:
                    key = AnimationKey.Swap_Out;
                    break;
                default:
                    yield break;
            }
            
            // PlayAsync runs as a nested coroutine, so a caller that yields this method also waits
            // on it.
            yield return PlayAsync(key);
        }
        
        /// <summary>
        /// 戦闘不能
        /// </summary>
        public IEnumerator PlayDeadAnimation()
        {
            yield return PlayAsync(AnimationKey.Dead);
        }
        
        /// <summary>
        /// ズームインアニメーション
        /// </summary>
        /// <param name="position">移動先の座標</param>
        /// <param name="isNextIcon">次のアバターアイコンかどうか</param>
        /// <returns>アニメーションのTween</returns>
        public Tween PlayZoomInAnimation(Vector3 position, bool isNextIcon)
        {
            var animationTime = 0.3f;
            // 再生中のアニメーションがあれば、強制完了
            if (_zoomInSequence != null)
            {
                // Complete(true) jumps the running sequence, callbacks included, to its end, so
                // its final scale, alpha and rotation cannot overwrite the start values set below.
                _zoomInSequence.Complete(true);
            }

            // Start state: turned -180 degrees on Z, at the target position, with scale zero. The
            // sequence then grows it to targetScale, raises alpha from its current value to 1 and
            // turns it back to 0 degrees, all over 0.3 s.
            gameObject.transform.rotation  = Quaternion.Euler(0,0,-180);
            gameObject.transform.position = position;
            gameObject.transform.localScale = Vector3.zero;

            var targetScale = Vector3.one * (isNextIcon ? NEXT_POSITION_SCALE : OTHER_POSITION_SCALE);
            // Join puts all three tweens at time zero, so they run in parallel.
            _zoomInSequence = DOTween.Sequence()
                .Join(DOTween.To(() => gameObject.transform.localScale, a => gameObject.transform.localScale = a, targetScale, animationTime))   // ズームイン
                .Join(DOTween.To(() => CanvasGroup.alpha, a => CanvasGroup.alpha = a, 1  , animationTime)) // フェードイン
                .Join(DOTween.To(() => gameObject.transform.rotation,   a => gameObject.transform.rotation = a, new Vector3(0,0,0), animationTime));

            return BindCallback(_zoomInSequence, isNextIcon);
        }
        
        /// <summary>
        /// ズームアウトアニメーション
        /// </summary>
        /// <param name="position">移動先の座標</param>
        /// <param name="isNextIcon">次のアバターアイコンかどうか</param>
        /// <returns>アニメーションのTween</returns>
        public Tween PlayZoomOutAnimation(Vector3 position, bool isNextIcon)
        {
            // アニメーション時間
            var animationTime = 0.02f;

            // 座標変更
            gameObject.transform.position = position;
            // 表示サイズにしておく
            gameObject.transform.localScale = Vector3.one * (isNextIcon ? NEXT_POSITION_SCALE : OTHER_POSITION_SCALE);

            // アニメーション
            var zoomOut = DOTween.To(() => gameObject.transform.localScale, a => gameObject.transform.localScale = a, Vector3.zero, animationTime);
            // The icon jumps to position and is set to its slot scale, then shrinks to zero over
            // 0.02 s; with isNextIcon true the Turn state plays only after the shrink finishes.
            return BindCallback(zoomOut, isNextIcon);
        }
        
        /// <summary>
        /// ズームアウトの完了フレームまで強制スキップ
        /// </summary>
        public void ZoomOutImmediately()
        {
            // Sets the same end scale that a zoom-out reaches, without moving the icon or touching
            // any tween.
            gameObject.transform.localScale = Vector3.zero;
        }
        
        /// <summary>
        /// スライド移動アニメーション
        /// </summary>
        /// <param name="path">移動元から移動先までのパス</param>
        /// <param name="isNextIcon">次のアバターアイコンかどうか</param>
        /// <param name="dulation">移動に掛ける時間（秒）</param>
        /// <returns>アニメーションのTween</returns>
        public Tween PlaySlideMoveAnimation(Vector3[] path, bool isNextIcon, float dulation)
        {
            // 移動の軌跡を描いているので各座標はPathにてアニメーション
            var move = DOTween.Sequence()
                .Join(gameObject.transform.DOPath(path, dulation))
                .Join(gameObject.transform.DOScale(isNextIcon ? NEXT_POSITION_SCALE : OTHER_POSITION_SCALE, dulation).SetEase(isNextIcon ? Ease.InQuad : Ease.OutQuad));

            // Path and scale run together over dulation. The next slot eases in (slow start) and
            // the other slots ease out (slow end).
            return BindCallback(move, isNextIcon);
        }
        
        /// <summary>
        /// フェードアニメーション
        /// </summary>
        /// <param name="to">移動先の座標</param>
        /// <param name="isNextIcon">次のアバターアイコンかどうか</param>
        /// <param name="dulation">移動に掛ける時間（秒）</param>
        /// <returns>アニメーションのTween</returns>
        public Tween PlayFadeMoveAnimation(Vector3 to, bool isNextIcon, float dulation)
        {
            // Rotation at call time. It is restored when the last rotation tween completes, so the
            // two half turns leave no net rotation.
            var tempRotation = gameObject.transform.rotation;
            // Alpha is forced to 0 at once, so the icon is hidden for the whole first half
            // whatever its earlier alpha.
            CanvasGroup.alpha = 0;
            
            // First half: alpha stays at 0 while rotation goes to 180 degrees. When it completes,
            // the icon is moved to the target and set to its slot scale while still invisible.
            var first = DOTween.To(() => CanvasGroup.alpha, a => CanvasGroup.alpha = a, 0  , dulation / 2).OnComplete(() =>
            {
                transform.position = to;
                transform.localScale = Vector3.one * (isNextIcon ? NEXT_POSITION_SCALE : OTHER_POSITION_SCALE);
            });
            var second = DOTween.To(() => gameObject.transform.rotation,   a => gameObject.transform.rotation = a, new Vector3(0,0,180), dulation / 2);
            var third = DOTween.To(() => CanvasGroup.alpha, a => CanvasGroup.alpha = a, 1  , dulation / 2);
            var fourth = DOTween.To(() => gameObject.transform.rotation,   a => gameObject.transform.rotation = a, new Vector3(0,0,360), dulation / 2).OnComplete(() =>
            {
                gameObject.transform.rotation = tempRotation;
            });
            // Join and Join place first and second at time zero. Append starts third after them,
            // and Join adds fourth beside third, so alpha rises to 1 and rotation reaches 360 in
            // the second half. With dulation 0.4, each half takes 0.2 s.
            var fade = DOTween.Sequence()
                .Join(first)
                .Join(second)
                .Append(third)
                .Join(fourth);
            
            return BindCallback(fade, isNextIcon);
        }
        
        /// <summary>
        /// Turn is attached on completion for the next icon, so it plays once the icon has arrived.
        /// Idle is attached on start for the other icons, so they leave Turn as soon as they begin
        /// moving.
        /// </summary>
        private Tween BindCallback(Tween tween, bool isNextIcon)
        {
            if (isNextIcon)
            {
                tween.OnComplete(() => Play(AnimationKey.Turn));
            }
            else
            {
                tween.OnStart(() => Play(AnimationKey.Idle));
            }

            return tween;
        }

        private void Play(AnimationKey key)
        {
            // Without an Animator, Play and PlayAsync do nothing: the icon still moves but shows
            // no state change.
            if (Animator == null)
            {
                return;
            }

            Animator.Play(AnimationKeyList[(int)key]);
        }

        private IEnumerator PlayAsync(AnimationKey key)
        {
            if (Animator == null)
            {
                yield break;
            }

            yield return Animator.PlayAsync(AnimationKeyList[(int)key]);
        }
    }
}
