/*
 * Shows a quest result panel with the user icon, the gold reward, the mission nodes and a rank
 * gauge with rank number animations. Bind must run first: it stores the view model, loads the icon
 * and gold sprites asynchronously and draws the gauge and rank text from the first rank-up
 * parameter. PlayAnimation and PlayRankAnimationAsObservable both read that stored view model to
 * drive the later animations. The rank animation walks the rank-up parameters in order, tweening
 * three reactive properties that feed the gauge image, the percentage text and the remaining-exp
 * text. Alongside each tween it starts rank result and rank-up animator states.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class QuestMissionGroupView : MonoBehaviour
    {
        [SerializeField] private Image _userIconImage;
        [SerializeField] private Text _currentRankText;
        [SerializeField] private Animator _rankTextAnimator;

        [SerializeField, Header("二重矢印画像（左側）")]
        private GameObject _leftArrowImage;

        [SerializeField, Header("二重矢印画像（右側）")]
        private GameObject _rightArrowImage;

        [SerializeField] private Text _resultRankUpText;

        [SerializeField] private Image _userRankGauge;
        [SerializeField] private Text _userRankRateText;
        [SerializeField] private Text _needExpNumberText;

        [SerializeField] private Image _obtainGoldImage;
        [SerializeField] private Text _obtainGoldText;

        [SerializeField] private MissionGroupNodeView[] _missionGroupNodesView;

        [SerializeField, Header("ゲージが空から満タンになる時にかかる時間(秒)")]
        private float _animationTime;

        [SerializeField] private Animator _rankUpAnimator;

        // 最大にクリア後のランクアップアニメーション遷移名
        private const string STATE_MAX_RANK = "QuestMissionRank_AlreadyMax";

        /// <summary>
        /// Assigned by Bind and read by every later method, so PlayAnimation and the rank animation
        /// need Bind to have run first.
        /// </summary>
        private IQuestMissionGroupViewModel _viewModel;

        // アニメーション時間減速秒数
        private const float LIMIT_SMOOTH_TIME = 0.3f;

        /// <summary>
        /// Tween targets; PlayIncreaseRankGaugeAnimation subscribes them to the gauge fill, the
        /// "{0}%" text and the need-exp text, so writing a value redraws the UI.
        /// </summary>
        private readonly FloatReactiveProperty _fillAmount = new FloatReactiveProperty();
        private readonly IntReactiveProperty _rankRate = new IntReactiveProperty();
        private readonly LongReactiveProperty _needExp = new LongReactiveProperty();

        public void Bind(IQuestMissionGroupViewModel viewModel)
        {
            _viewModel = viewModel;
            // ユーザーのアイコンをロード
            UserThumbnailCommonLoader.Load(viewModel.ResourceID)
                .Subscribe(sprite =>
                    {
                        // The icon is only made visible once its sprite arrives; if the load
                        // errors, the image object is hidden instead.
                        _userIconImage.sprite = sprite;
                        _userIconImage.gameObject.SetActive(true);
                    }, ex => _userIconImage.gameObject.SetActive(false)
                );
            // 報酬画像のロード
            CommonIconLoader.LoadGoldIcon()
                .Subscribe(sprite =>
                    {
                        _obtainGoldImage.sprite = sprite;
                        _obtainGoldImage.gameObject.SetActive(true);
                    }, ex => _obtainGoldImage.gameObject.SetActive(false)
                );
            // 報酬テキストのバインド
            _obtainGoldText.text = viewModel.RewardMoney.ToString();
            // SetRankUp reads _viewModel, so it must come after the assignment above.
            SetRankUp();
        }

        // QuestMissionViewの再生
        public IObservable<Unit> PlayAnimation()
        {
            // These observables are concatenated on return, so each node's achieve animation
            // starts only after the previous one completes.
            List<IObservable<Unit>> missionAnimationList = new List<IObservable<Unit>>();
            // MissionGroupArea表示
            for (var i = 0; i < _missionGroupNodesView.Length; i++)
            {
                // ミッションの数分だけ生成
                if (_viewModel.QuestMissionGroupList.Count > i)
                {
                    // Nodes past the mission count are hidden; e.g. 3 nodes and 2 missions bind
                    // and play nodes 0 and 1 and hide node 2.
                    _missionGroupNodesView[i].Bind(_viewModel.QuestMissionGroupList[i]);
                    missionAnimationList.Add(_missionGroupNodesView[i].PlayAchieveAnimation());
                }
                else
                {
                    // 表示状態のミッションにViewModelが存在しない場合
                    _missionGroupNodesView[i].gameObject.SetActive(false);
                }
            }

            // MissionGroupの再生が全て終わったら
            return missionAnimationList.Concat();
        }

        /// <summary>
        /// Draws the state shown before any animation, using only the first rank-up parameter;
        /// First() throws if UserRankUpParamList is empty.
        /// </summary>
        private void SetRankUp()
        {
            var param = _viewModel.UserRankUpParamList.First();
            var isAlreadyRankMax = _viewModel.IsAlreadyRankMax;
            // At or above max level the gauge is drawn as 1/1, i.e. 100% with 0 remaining, and the
            // need-exp number is hidden.
            var isMaxExpAndLevel = param.Rank >= param.MaxLevel;

            if (isMaxExpAndLevel)
            {
                UpdateRankGauge(1L, 1L);
            }
            else
            {
                UpdateRankGauge(param.BeforeExp, param.MaxExp);
            }

            _needExpNumberText.gameObject.SetActive(!isMaxExpAndLevel);

            var rank = (param.Rank > param.MaxLevel)
                ? param.MaxLevel
                : param.Rank;
            // The rank is clamped to MaxLevel only when already at max; e.g. Rank 12 with MaxLevel
            // 10 shows "10" if IsAlreadyRankMax, otherwise "12".
            var beforeRank = isAlreadyRankMax ? rank : param.Rank;
            _currentRankText.text = beforeRank.ToString();

            // 二重矢印をランク上昇していなければ非表示
            _leftArrowImage.SetActive(false);
            // These stay hidden until SetResultRank shows them for an actual rank-up.
            _rightArrowImage.SetActive(false);
            _resultRankUpText.gameObject.SetActive(false);
        }

        // Rank表示のアニメーション再生
        public IObservable<Unit> PlayRankAnimationAsObservable()
        {
            // UniRx hands the coroutine a cancellation token that is cancelled when the
            // subscription is disposed.
            return Observable.FromCoroutine(PlayRankAnimation);
        }

        private IEnumerator PlayRankAnimation(CancellationToken cancellationToken)
        {
            // When already at max there is no gauge tween; only the max-rank state plays, and only
            // if the first parameter's Rank equals MaxLevel, otherwise an empty list is waited on.
            if (_viewModel.IsAlreadyRankMax)
            {
                var param = _viewModel.UserRankUpParamList.First();
                List<IEnumerator> animationList = new List<IEnumerator>();
                if (param.Rank == param.MaxLevel)
                {
                    animationList.Add(DisplayMaxRankUp());
                }

                yield return animationList.WaitAll(cancellationToken);
                yield break;
            }

            for (int rankParamIndex = 0; rankParamIndex < _viewModel.UserRankUpParamList.Count; rankParamIndex++)
            {
                var param = _viewModel.UserRankUpParamList[rankParamIndex];

                List<IEnumerator> animationList = new List<IEnumerator>();

                // The gauge tween is awaited, but the coroutines started below are not, so they
                // run while the next parameter's tween plays.
                yield return PlayIncreaseRankGaugeAnimation(param);

                // 最大ランクの場合
                if (param.Rank == param.MaxLevel)
                {
                    StartCoroutine(DisplayMaxRankUp());
                }

                // RankUp
                var isRankUp = param.IsRankUp;
                // E.g. Rank 4 with IsRankUp gives 5; without it the rank stays 4.
                var afterRank = isRankUp
                    ? param.Rank + 1
                    : param.Rank;
                StartCoroutine(PlayRankResultAnimation(afterRank, param.IsRankUp));

                // ゲージが最大に達した時だけアニメーションを流す
                var isMaxRank = isRankUp && afterRank == param.MaxLevel;
                if (IsPlayAnimation(param) && param.Rank != param.MaxLevel)
                {
                    // False on the last parameter or when max is reached, which selects
                    // "QuestMissionRank_Max" instead of "QuestMissionRank_Up" in
                    // PlayRankUpAnimation.
                    var hasNex = !isMaxRank && rankParamIndex < _viewModel.UserRankUpParamList.Count - 1;
                    StartCoroutine(PlayRankUpAnimation(hasNex));
                }

                // 最大ランクに到達したらブレーク
                if (isMaxRank)
                {
                    // Remaining parameters are skipped once max rank is reached.
                    break;
                }
            }
        }

        /// <summary>
        /// ExpAndRankUp表示のアニメーション
        /// </summary>
        private IEnumerator PlayIncreaseRankGaugeAnimation(IUserRankUpViewModel viewModel)
        {
            var tweenTime = viewModel.AnimeTime;
            long beforeExp = viewModel.BeforeExp;
            long afterExp = viewModel.AfterExp; // 完了時の経験値
            long maxExp = viewModel.MaxExp;

            // AddTo(this) ties these subscriptions to this GameObject, so they are disposed when
            // it is destroyed.
            _fillAmount.Subscribe(x => _userRankGauge.fillAmount = x).AddTo(this);
            _rankRate.Subscribe(x => _userRankRateText.text = string.Format("{0}%", x)).AddTo(this);
            _needExp.SubscribeToText(_needExpNumberText).AddTo(this);

            // The start fill is before/max as a float, e.g. 30 / 120 = 0.25.
            _fillAmount.Value = (float)beforeExp / maxExp;
            var toValue = (float)afterExp / maxExp;

            // アニメーションで経験値が一瞬で上限に達した時
            var isTooFast = tweenTime < LIMIT_SMOOTH_TIME && afterExp == maxExp;

            if (isTooFast)
            {
                toValue = _fillAmount.Value;
                _rankRate.Value = (int)((_fillAmount.Value) * 100);
                _needExp.Value = maxExp - beforeExp;
            }

            // 時間調節用(減速当たり判定するため)
            DOTween.useSmoothDeltaTime = true;

            yield return DOTween.To(
                    () => _fillAmount.Value,
                    (setValue) => _fillAmount.Value = setValue,
                    toValue,
                    tweenTime)
                .SetEase(Ease.Linear)
                .OnUpdate(() =>
                {
                    // Each frame re-derives the percentage and remaining exp from the current fill
                    // and plays the gauge jingle.
                    var fillAmount = isTooFast ? 1f : _fillAmount.Value;
                    UpdateRankGaugeSmoothTween(
                        fillAmount,
                        maxExp);
                })
                .OnComplete(() =>
                {
                    // Snaps to the exact final values so a partial last frame is not left shown;
                    // e.g. after 90 and max 120 give 0.75, "75%" and 30.
                    _fillAmount.Value = (float)afterExp / maxExp;
                    _rankRate.Value = (int)(_fillAmount.Value * 100);
                    _needExp.Value = maxExp - afterExp;
                })
                .PlayAndWait();
        }

        private void UpdateRankGaugeSmoothTween(float fillAmount, long maxExp)
        {
            _fillAmount.Value = fillAmount;
            _rankRate.Value = (int)(fillAmount * 100);
            // Flooring keeps the remaining exp whole; e.g. max 120 at fill 0.5 gives 60 gained and
            // 60 remaining.
            var exp = Mathf.Floor(maxExp * fillAmount);
            _needExp.Value = maxExp - (long)exp;
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEGauge);
        }

        // 最大ランク時のアニメーションの表示
        private IEnumerator DisplayMaxRankUp()
        {
            // 最大ランクアニメーション
            yield return _rankUpAnimator.PlayAsync(STATE_MAX_RANK);
        }

        private IEnumerator PlayRankUpAnimation(bool hasNext)
        {
            // 最大Expに達したらアニメーションを流す
            if (hasNext)
            {
                yield return _rankUpAnimator.PlayAsync("QuestMissionRank_Up");
            }
            else
            {
                // The remaining-exp number is hidden before the max-rank state, since nothing
                // remains to earn.
                _needExpNumberText.gameObject.SetActive(false);

                // 最大ランクになった場合の表示
                yield return _rankUpAnimator.PlayAsync("QuestMissionRank_Max");
            }
        }

        private void UpdateRankGauge(long exp, long maxExp)
        {
            // Float division gives the fill; e.g. exp 30 with max 120 gives 0.25, "25%" and 90
            // remaining.
            var fillAmount = (float)exp / maxExp;
            _userRankGauge.fillAmount = fillAmount;
            _userRankRateText.text = string.Format("{0}%",
                (int)(fillAmount * 100));

            var needExp = maxExp - exp;
            _needExpNumberText.text = needExp.ToString();
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEGauge);
        }

        /// <summary>
        /// ゲージがこの更新で最大に達したかをフラグで返す
        /// </summary>
        private bool IsPlayAnimation(IUserRankUpViewModel viewModel)
        {
            // True only when the gauge was not full before and is full after this step; e.g.
            // before 100, after 120, max 120 gives true, while before 120 gives false.
            return viewModel.BeforeExp != viewModel.MaxExp && viewModel.AfterExp == viewModel.MaxExp;
        }

        // ランクアップ時に矢印と結果ランクを表示
        private void SetResultRank(int rank, bool isRankUp)
        {
            // Without a rank-up the arrows and result text are left as they are.
            if (!isRankUp) return;
            _resultRankUpText.gameObject.SetActive(true);
            _leftArrowImage.SetActive(true);
            _rightArrowImage.SetActive(true);
            _resultRankUpText.text = rank.ToString();
        }

        // ランク数のアニメーション
        private IEnumerator PlayRankResultAnimation(int rank, bool isRankUp)
        {
            // ランクアップしておらず結果ランクが表示済みなら再生しない
            if (!isRankUp && _resultRankUpText.gameObject.activeSelf)
            {
                yield break;
            }

            // When there is no rank-up, SetResultRank changes nothing and the text animation
            // replays on the current text.
            SetResultRank(rank, isRankUp);
            yield return _rankTextAnimator.PlayAsync("UserRankText");
        }

        /// <summary>
        /// 1番目のMissionが表示される際のJingle
        /// </summary>
        public void PlayDisplayMissionJingle()
        {
            // Public so the caller can time this sound with the first mission appearing.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvEMIssionDisp);
        }

        public void PlayRankUpJingle()
        {
            // Public so the caller can time the level-up sound with the rank-up display.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvELevelUp);
        }
    }
}
