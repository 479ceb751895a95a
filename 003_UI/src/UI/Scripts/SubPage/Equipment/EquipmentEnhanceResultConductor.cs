/*
 * Runs the equipment enhancement result sequence. After the page-in animation it fills the
 * experience gauge one level segment at a time, from the level before enhancement up to the level
 * after it, and then plays the status-up display, with a level-max display first if the cap was
 * reached. Each segment's completion callback starts the next one, and _currentGaugeLevel is the
 * cursor they share, so segments play one after another. Segment durations are fractions of a
 * fixed two-second total, computed from the cumulative ExperienceTable. OnSkip can arrive at any
 * time: it draws the final state and sets _isSkip, so the next pending callback ends the chain
 * instead of continuing it.
 */
using UI.Scripts.Interfaces.Equipment;
using UniRx;
using UnityEngine;

namespace UI.Scripts.SubPage.Equipment
{
    public class EquipmentEnhanceResultConductor
    {
        // ページ
        readonly Component _view;
        /// <summary>
        /// Receives every playback and display call; each observable it returns is subscribed here
        /// and tied to _view's lifetime through AddTo.
        /// </summary>
        readonly IEquipmentEnhanceResultView _animationView;
        /// <summary>
        /// Supplies the before and after status, MaxLevel and the cumulative ExperienceTable that
        /// all gauge math reads.
        /// </summary>
        readonly IEquipmentEnhanceResultParametersViewModel _parametersViewModel;

        // 経験値アニメーションのレベル
        int _currentGaugeLevel;

        // スキップ可否
        bool _isSkip = false;
        
        /// <summary>
        /// The whole multi-level fill is scaled to this many seconds, and GenerateGaugePresentation
        /// gives each segment a fraction of it.
        /// </summary>
        const float ANIME_TIME_TOTAL = 2f; // アニメーション時間：合計2秒

        public EquipmentEnhanceResultConductor(IEquipmentEnhanceResultParametersViewModel equipmentEnhanceParameters,IEquipmentEnhanceResultView animationView, Component view)
        {
            _parametersViewModel = equipmentEnhanceParameters;
            // The cursor starts at the level before enhancement; OnGaugeUpAnimationEnd advances it
            // and OnSkip jumps it to the level after.
            _currentGaugeLevel = _parametersViewModel.BeforeEquipmentStatusViewModel.Level;
            _view = view;
            _animationView = animationView;
        }

        /// <summary>
        /// アニメーションを始める
        /// </summary>
        public void AnimationStart()
        {
            // If a skip arrived during page-in, the gauge chain is bypassed, because OnSkip has
            // already drawn the final gauge.
            _animationView.PlayPageInAnimation()
                .Subscribe(_ =>
                {
                    if (_isSkip)
                    {
                        OnGaugeUpEnd();
                        return;
                    }
                    OnPageInAnimationEnd();
                })
                .AddTo(_view);

            // This runs at once, before page-in finishes, so the gauge shows the starting fill;
            // isSE false keeps this first draw silent.
            var beforeExperience = _parametersViewModel.BeforeEquipmentStatusViewModel.CurrentLevelExperience;
            var maxExperience = GetNextNeedExp(_currentGaugeLevel);
            _animationView.UpdateExperienceGauge(beforeExperience, maxExperience, false);
        }

        /// <summary>
        /// 経験値アニメーション開始
        /// </summary>
        void OnPageInAnimationEnd()
        {
            // The first segment is the before level, starting from its stored experience.
            _animationView.PlayExperienceGaugeAnimationAsObservable(
                    GenerateGaugePresentation(_currentGaugeLevel))
                .Subscribe(_ => OnGaugeUpAnimationEnd())
                .AddTo(_view);
        }

        /// <summary>
        /// 経験値アニメーション終了時
        /// </summary>
        void OnGaugeUpAnimationEnd()
        {
            
            // The chain stops once the after level's segment has played, or once a skip has
            // already drawn the final state.
            if (_currentGaugeLevel == _parametersViewModel.AfterEquipmentStatusViewModel.Level || _isSkip)
            {
                OnGaugeUpEnd();
                return;
            }
            
            // Example: from level 3 to level 5, segments play for levels 3, 4 and 5, and the
            // cursor moves 3→4 and then 4→5 here between them.
            _currentGaugeLevel++;

            // Reaching the cap ends the chain without a segment for MaxLevel, whose span
            // GetNextNeedExp reports as 0; OnLevelMax then draws the full gauge.
            if (_currentGaugeLevel == _parametersViewModel.MaxLevel)
            {
                OnGaugeUpEnd();
                return;
            }

            _animationView.SetLevelText(_currentGaugeLevel);

            // The level-up image plays once, on arriving at the final level, not at each
            // intermediate level; the argument is true here because the max-level case returned
            // above.
            if (_currentGaugeLevel == _parametersViewModel.AfterEquipmentStatusViewModel.Level)
            {
                _animationView.PlayLevelUpImageAnimation(!(_currentGaugeLevel == _parametersViewModel.MaxLevel))
                    .Subscribe()
                    .AddTo(_view);
            }

            // The next segment's completion calls back into this method, which forms the chain.
            _animationView.PlayExperienceGaugeAnimationAsObservable(GenerateGaugePresentation(_currentGaugeLevel))
                .Subscribe(_ => OnGaugeUpAnimationEnd())
                .AddTo(_view);
        }

        /// <summary>
        /// 全ての経験値アニメーション終了時
        /// </summary>
        void OnGaugeUpEnd()
        {
            // There are three endings, and each ends with the status-up animation: the cap, no
            // level change, or a normal level-up whose level text was already set by the chain or
            // by OnSkip.
            if (_currentGaugeLevel == _parametersViewModel.MaxLevel)
            {
                OnLevelMax();
                return;
            }

            // With no level change the chain never set the level text, so it is set here together
            // with the status animation.
            if (_parametersViewModel.AfterEquipmentStatusViewModel.Level == _parametersViewModel.BeforeEquipmentStatusViewModel.Level)
            {
                PlayLevelAndStatusUpAnimation();
                return;
            }

            _animationView.PlayStatusUpAnimation()
                .Subscribe()
                .AddTo(_view);
        }

        /// <summary>
        /// Level MAX
        /// </summary>
        void OnLevelMax()
        {
            _animationView.ShowLevelMax();
            // ExperienceTable[MaxLevel-1] is passed as both current and max, so the gauge reads
            // 100% with 0 remaining.
            var maxExperience = _parametersViewModel.ExperienceTable[_parametersViewModel.MaxLevel-1];;
            _animationView.UpdateExperienceGauge(maxExperience, maxExperience);
            PlayLevelAndStatusUpAnimation();
        }

        /// <summary>
        /// レベル、ステータス情報の同時再生
        /// </summary>
        void PlayLevelAndStatusUpAnimation()
        {
            _animationView.SetLevelText(_currentGaugeLevel);
            StatusUpAnimation();
        }

        /// <summary>
        /// ステータスアニメーション再生
        /// </summary>
        void StatusUpAnimation()
        {
            _animationView.PlayStatusUpAnimation()
                .Subscribe()
                .AddTo(_view);
        }

        #region 経験値
        
        /// <summary>
        /// 経験値アニメーションの作成
        /// </summary>
        /// <param name="nextLevel"></param>
        /// <returns></returns>
        EquipmentEnhanceResultGaugePresentation GenerateGaugePresentation(int nextLevel)
        {
            
            var beforeEquipmentStatus = _parametersViewModel.BeforeEquipmentStatusViewModel;
            var afterEquipmentStatus = _parametersViewModel.AfterEquipmentStatusViewModel;
            var maxLevel = _parametersViewModel.MaxLevel;
            
            var beforeLevel = beforeEquipmentStatus.Level;
            var afterLevel = afterEquipmentStatus.Level;

            long beforeExperience = 0;
            long maxExperience = GetNextNeedExp(nextLevel);
            var afterExperience = maxExperience;

            // A segment runs from 0 to the level's full span, except that the before level starts
            // at its stored experience and the after level stops at its stored experience; both
            // exceptions apply to the same segment when the levels are equal.
            if (nextLevel == beforeLevel)
            {
                beforeExperience = beforeEquipmentStatus.CurrentLevelExperience;
            }
            
            if (nextLevel == afterLevel)
            {
                afterExperience = afterEquipmentStatus.CurrentLevelExperience;
            }

            // With no level change, the single segment gets the whole fraction 1, which is the
            // full ANIME_TIME_TOTAL.
            float animeTime = 1;

            float beforeLevelExpRate = 1 - (float)beforeEquipmentStatus.CurrentLevelExperience / GetNextNeedExp(beforeLevel);
            // This is the share of the after level that gets filled; it is 0 at the cap, because
            // no segment plays for the cap level.
            float afterLevelExpRate = afterLevel == maxLevel ? 0 : (float)afterEquipmentStatus.CurrentLevelExperience / GetNextNeedExp(afterLevel);
            
            Debug.Log("nextLevel : " + nextLevel + " beforeExperience : " + beforeExperience + " afterExperience : " + afterExperience + " maxExperience : " + maxExperience);
            
            if (beforeLevel != afterLevel)
            {
                // Worked example: before level 3 at 40 of 100 gives a rate of 0.6, and after level
                // 5 at 25 of 100 gives 0.25, so the total is 1 + 0.6 + 0.25 = 1.85. The times are
                // then level 3 ≈ 0.65s, level 4 ≈ 1.08s and level 5 ≈ 0.27s.
                var _animeTimeTotal = (float)(afterLevel - beforeLevel - 1) + beforeLevelExpRate + afterLevelExpRate;

                if (nextLevel == beforeLevel)
                {
                    animeTime = beforeLevelExpRate / _animeTimeTotal;
                }
                else if (nextLevel == afterLevel)
                {
                    animeTime = afterLevelExpRate / _animeTimeTotal;
                }
                else
                {
                    animeTime = 1 / _animeTimeTotal;
                }
            }

            // The segment fractions sum to 1, so the whole chain lasts about ANIME_TIME_TOTAL.
            return new EquipmentEnhanceResultGaugePresentation(
                beforeExperience :beforeExperience, 
                afterExperience : afterExperience, 
                maXExperience : maxExperience, 
                animeTime : animeTime * ANIME_TIME_TOTAL);
        }

        /// <summary>
        /// 次のレベルに必要な経験値を求める
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        long GetNextNeedExp(int level)
        {
            var isMax = level == _parametersViewModel.MaxLevel;

            if (isMax)
            {
                return 0;
            }
            
            // ExperienceTable is read as cumulative totals: a level's span is its entry minus the
            // previous entry. For example, entries 100 and 250 give level 1 a span of 150, and
            // level 0 uses its entry directly.
            int beforeLevelExperience = 0;

            if (level != 0)
            {
                beforeLevelExperience = _parametersViewModel.ExperienceTable[level - 1];
            }

            var experienceTable = _parametersViewModel.ExperienceTable[level];

            return experienceTable - beforeLevelExperience;
        }

        #endregion 経験値

        
        /// <summary>
        /// スキップ
        /// </summary>
        public void OnSkip()
        {
            // Set first so that any pending page-in or gauge callback goes to OnGaugeUpEnd instead
            // of starting another segment.
            _isSkip = true;
            _currentGaugeLevel = _parametersViewModel.AfterEquipmentStatusViewModel.Level;
            
            _animationView.OnSkip();
            // levelUp here means the after level is below the cap; at the cap the gauge is drawn
            // full, using ExperienceTable[MaxLevel-1] as both values.
            var levelUp = !(_parametersViewModel.AfterEquipmentStatusViewModel.Level == _parametersViewModel.MaxLevel);
            var currentLevel = _parametersViewModel.BeforeEquipmentStatusViewModel.Level;
            var afterLevel = _parametersViewModel.AfterEquipmentStatusViewModel.Level;

            var nextLevel = levelUp ? afterLevel : _parametersViewModel.MaxLevel;
            var maxExperience = levelUp ? GetNextNeedExp(nextLevel) : _parametersViewModel.ExperienceTable[_parametersViewModel.MaxLevel - 1];
            var experience = _parametersViewModel.AfterEquipmentStatusViewModel.CurrentLevelExperience;

            if (!levelUp)
            {
                experience = maxExperience;
            }

            // The level-up image plays only when the level actually rose.
            if (currentLevel < afterLevel)
            {
                _animationView.PlayLevelUpImageAnimation(levelUp)
                    .Subscribe()
                    .AddTo(_view);
            }

            _animationView.SetLevelText(_currentGaugeLevel);
            _animationView.UpdateExperienceGauge(experience, maxExperience);
        }
    }
}
