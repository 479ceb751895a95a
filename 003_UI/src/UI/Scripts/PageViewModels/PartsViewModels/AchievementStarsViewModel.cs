/*
 * Turns a quest battle's achievements into one flag per achievement, in the same order: true for
 * any AchieveType other than NotAchieved, so [NotAchieved, another type, NotAchieved] gives
 * [false, true, false].
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    /// <summary>バトル達成条件の解放状態VM</summary>
    public class AchievementStarsViewModel : IAchievementStarsViewModel
    {
        public List<bool> AchievementsCompletedStatus { get; private set; }

        public AchievementStarsViewModel(List<Achievement> achievements)
        {
            AchievementsCompletedStatus = achievements
                .Select(achievement => achievement.AchieveType != MissionAchieveType.NotAchieved).ToList();
        }
    }
}
