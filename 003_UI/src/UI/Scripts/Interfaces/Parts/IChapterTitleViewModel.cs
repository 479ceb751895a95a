/*
 * Chapter title bar: achievement rate as an int, the title, and a reward present.
 */
namespace UI.Scripts.Interfaces.Parts
{
    public interface IChapterTitleViewModel
    {
        int AchievementRate { get; }
        string Title { get; }
        IPresentViewModel Reward { get; }
    }
}
