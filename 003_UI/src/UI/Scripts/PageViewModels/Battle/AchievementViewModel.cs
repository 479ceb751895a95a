/*
 * Turns a quest Achievement into display data: its name, and a flag that is true only when its
 * AchieveType is Achieved and false for every other value.
 */
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Battle
{
    public class AchievementViewModel : IAchievementViewModel
    {
        public AchievementViewModel(Achievement achievement)
        {
            IsAchieved = achievement.AchieveType == MissionAchieveType.Achieved;
            Name = achievement.Name;
        }

        public bool IsAchieved { get; }

        public string Name { get; }
    }
}
