/*
 * Drives the experience gauge on the character enhancement result screen by comparing the
 * character's strength before and after enhancement against a cumulative experience table.
 * AnimationStart shows the starting gauge and waits for the view's page-in animation. After that,
 * gauge animations are chained one level at a time, and each completion calls
 * OnGaugeUpAnimationEnd, which moves _currentGaugeLevel up until the final or max level is reached
 * and then plays level and status effects. A two-second total is split across the levels in
 * proportion to how far each level's gauge moves. OnSkip sets _isSkip, which stops the chain at
 * its next step, and jumps the view to the final state.
 */
using System.Linq;
using UniRx;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;

namespace UI.Scripts.SubPage.Enhance
{
    public class CharacterEnhanceResultConductor
    {
        private readonly Character _before;
        private readonly Character _after;
        private readonly CharacterExperienceTable _experienceTable;
        private readonly CharacterEnhanceResultView _view;
        /// <summary>
        /// The level whose gauge segment is shown now. It starts at the before level and only
        /// increases.
        /// </summary>
        private int _currentGaugeLevel;
        /// <summary>
        /// Once this is set, the page-in callback is filtered out and the gauge chain stops at its
        /// next completion.
        /// </summary>
        private bool _isSkip;
        /// <summary>
        /// Seconds shared by all gauge segments of one result; GenerateGaugePresentation scales
        /// this per level.
        /// </summary>
        private const float ANIMATION_TIME_TOTAL = 2f;

        public CharacterEnhanceResultConductor
        (Character before, Character after, CharacterExperienceTable experienceTable, CharacterEnhanceResultView view)
        {
            _before = before;
            _after = after;
            _experienceTable = experienceTable;
            _view = view;
            _currentGaugeLevel = _before.Strength.Level;
        }

        public void AnimationStart()
        {
            // The gauge chain starts only when the page-in animation completes, and only if no
            // skip happened in the meantime.
            _view.PlayPageInAnimation()
                 .Where(_ => !_isSkip)
                 .Subscribe(_ => OnPageInAnimationEnd())
                 .AddTo(_view);

            var progress = GetExperianceRateInLevel(_before.Strength.Experience, _currentGaugeLevel);
            var requireExperiance = RequireExperianceToNextLevel(_currentGaugeLevel);
            
            // The gauge first shows the before state. For example, 175 experience at level 3, with
            // thresholds of 100 and 250, shows 0.5 of a 150 span.
            _view.UpdateExperienceGauge(progress, requireExperiance);
        }
        
        /// <summary>
        /// Treats each table value as the total experience needed to reach its level, so a level's
        /// span is the next threshold minus its own. For example, level 3 at 100 and level 4 at 250
        /// give 150.
        /// </summary>
        private long RequireExperianceToNextLevel(int currentLevel)
        {
            var currentExperienceRow = _experienceTable.NeedExperiences
                                                       .FirstOrDefault(x => x.Key == currentLevel);
            var nextExperienceRow = _experienceTable.NeedExperiences
                                                    .FirstOrDefault(x => x.Key == currentLevel + 1);
            return nextExperienceRow.Value - currentExperienceRow.Value;
        }

        private float GetExperianceRateInLevel(long experience, int level)
        {
            // At level 1 or below, the raw experience counts as progress in the level; above that,
            // the level's threshold is subtracted first. For example, 175 at level 3 (threshold
            // 100, span 150) returns 75 / 150 = 0.5.
            var currentExperience = level <= 1
                                        ? experience
                                        : experience - _experienceTable
                                                        .NeedExperiences
                                                        .FirstOrDefault(x => x.Key == level)
                                                        .Value;
            var requireExperiance = RequireExperianceToNextLevel(level);

            return currentExperience / (float)requireExperiance;
        }

        private void OnPageInAnimationEnd()
        {
            _view.PlayExperienceGaugeAnimationAsObservable(GenerateGaugePresentation(_currentGaugeLevel))
                 .Subscribe(_ => OnGaugeUpAnimationEnd())
                 .AddTo(_view);
        }

        private void OnGaugeUpAnimationEnd()
        {
            // The chain ends once the gauge has reached the after level, or once a skip was
            // requested.
            if (_currentGaugeLevel == _after.Strength.Level || _isSkip)
            {
                OnGaugeUpEnd();
                return;
            }

            _currentGaugeLevel++;

            // Reaching the max level ends the chain without playing a gauge for that level.
            if (_currentGaugeLevel == _after.Strength.MaxLevel)
            {
                OnGaugeUpEnd();
                return;
            }

            // The level-up image plays only on arriving at the final level, not at the levels
            // passed on the way.
            if (_currentGaugeLevel == _after.Strength.Level)
            {
                var hasNext = _currentGaugeLevel != _after.Strength.MaxLevel;
                _view.PlayLevelUpImageAnimation(hasNext)
                     .Subscribe()
                     .AddTo(_view);
            }

            // Each completion calls back into this method, so one level is animated per step.
            _view.PlayExperienceGaugeAnimationAsObservable(GenerateGaugePresentation(_currentGaugeLevel))
                 .Subscribe(_ => OnGaugeUpAnimationEnd()).AddTo(_view);
        }

        /// <summary>
        /// At max level the full max state is shown. With no level change, the level text is
        /// refreshed along with the status animation. Otherwise only the status animation plays.
        /// </summary>
        private void OnGaugeUpEnd()
        {
            if (_currentGaugeLevel == _after.Strength.MaxLevel)
            {
                OnLevelMax();
                return;
            }

            if (_after.Strength.Level == _before.Strength.Level)
            {
                PlayLevelAndStatusUpAnimation();
                return;
            }

            _view.PlayStatusUpAnimation()
                 .Subscribe()
                 .AddTo(_view);
        }

        private void OnLevelMax()
        {
            _view.ShowLevelMax();

            // At max level the gauge is drawn full, and the requirement passed is the after
            // level's own table value, not a span to a next level.
            var requireExperiance = _experienceTable.NeedExperiences
                                                    .FirstOrDefault(x => x.Key == _after.Strength.Level)
                                                    .Value;

            _view.UpdateExperienceGauge(1, requireExperiance);
            PlayLevelAndStatusUpAnimation();
        }

        private void PlayLevelAndStatusUpAnimation()
        {
            _view.SetLevelText();
            _view.PlayStatusUpAnimation().Subscribe().AddTo(_view);
        }

        /// <summary>
        /// Builds one level's gauge segment: the start and end offsets within the level, the
        /// level's span, and the segment's share of the total time.
        /// </summary>
        private CharacterEnhanceResultGaugePresentation GenerateGaugePresentation(int currentLevel)
        {
            var beforLevel = _before.Strength.Level;
            var afterLevel = _after.Strength.Level;
            long beforeExperience = 0;
            var requireExperienceInLevel = RequireExperianceToNextLevel(currentLevel);
            
            //スキップ等の影響でゲージ挙動が0から始まる問題への対応
            var toValue = requireExperienceInLevel;
            
            // Only the first segment starts partway through; later levels start from zero.
            if (currentLevel == beforLevel)
            {
                beforeExperience = _before.Strength.Experience - _experienceTable
                                                                .NeedExperiences
                                                                .FirstOrDefault(x => x.Key == beforLevel)
                                                                .Value;
            }

            // Only the last segment stops partway through; earlier levels fill their whole span.
            // When the before and after levels match, both rules apply to the same segment.
            if (currentLevel == afterLevel)
            {
                toValue = _after.Strength.Experience - _experienceTable
                                                      .NeedExperiences
                                                      .FirstOrDefault(x => x.Key == afterLevel)
                                                      .Value;
            }

            //アニメーション時間をゲージ上昇量によって分ける
            var animeRate = 1f;
            // The fraction still to fill in the starting level; at 0.5 progress this is 0.5.
            var beforeGaugeUpRate = 1f - GetExperianceRateInLevel(_before.Strength.Experience, beforLevel);
            var afterGaugeUpRate = GetExperianceRateInLevel(_after.Strength.Experience, afterLevel);

            // With no level change, animeRate stays 1 and the single segment uses the full two
            // seconds.
            if (beforLevel != afterLevel)
            {
                // The total gauge length moved, counting each full level in between as 1. For
                // example, going from level 3 at 0.5 to level 5 at 0.25 gives 5 - 3 - 1 + 0.5 +
                // 0.25 = 1.75. Level 3 then gets 0.5/1.75 of 2 s (about 0.57 s), level 4 gets
                // 1/1.75 (about 1.14 s) and level 5 gets 0.25/1.75 (about 0.29 s), which adds up
                // to 2 s.
                var totalGaugeUpRate = afterLevel - beforLevel - 1
                                     + beforeGaugeUpRate + afterGaugeUpRate;
                
                if (currentLevel == beforLevel)
                {
                   animeRate = beforeGaugeUpRate / totalGaugeUpRate;
                }
                else if (currentLevel == afterLevel)
                {
                    animeRate = afterGaugeUpRate / totalGaugeUpRate;
                }
                else
                {
                    animeRate = 1 / totalGaugeUpRate;
                }
            }

            return new CharacterEnhanceResultGaugePresentation
                (beforeExperience, toValue, requireExperienceInLevel, ANIMATION_TIME_TOTAL * animeRate);
        }

        public void OnSkip()
        {
            // The flag is set first, so any pending page-in or gauge callback cannot continue the
            // chain.
            _isSkip = true;
            _view.OnSkip();
            // True when the after level is not the max level. In that case the after level's span
            // and progress are used; otherwise the max level's table value and a full gauge are
            // used.
            var isMaxLevelAfter = !(_after.Strength.Level == _after.Strength.MaxLevel);
            var lastLevel = isMaxLevelAfter
                                ? _after.Strength.Level
                                : _after.Strength.MaxLevel;
            var requireExperience = isMaxLevelAfter
                                        ? RequireExperianceToNextLevel(lastLevel)
                                        : _experienceTable.NeedExperiences
                                                          .FirstOrDefault(x => x.Key == lastLevel)
                                                          .Value;
            var gaugeLength = isMaxLevelAfter
                                  ? GetExperianceRateInLevel(_after.Strength.Experience, lastLevel)
                                  : 1f;

            // The level-up image plays only when the level actually rose, with the same flag
            // passed to say whether a next level exists.
            if (_before.Strength.Level < _after.Strength.Level)
            {
                _view.PlayLevelUpImageAnimation(isMaxLevelAfter)
                     .Subscribe()
                     .AddTo(_view);
            }

            PlayLevelAndStatusUpAnimation();
            _view.UpdateExperienceGauge(gaugeLength, requireExperience);
        }
    }
}
