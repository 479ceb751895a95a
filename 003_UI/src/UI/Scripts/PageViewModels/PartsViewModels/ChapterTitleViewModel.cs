/*
 * Takes a chapter's title and, from its normal collection, the achievement rate and the complete
 * present, which it wraps in a PresentViewModel for the reward display; all values are fixed at
 * construction.
 */
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    /// <summary>クエスト詳細再挑戦ポップアップ用</summary>
    public class ChapterTitleViewModel : IChapterTitleViewModel
    {
        public ChapterTitleViewModel(Chapter chapter)
        {
            Title = chapter.Title;

            var collection = chapter.NormalCollection;
            AchievementRate = collection.AchievementRate;
            Reward = new PresentViewModel(collection.CompletePresent, true);
        }

        public int AchievementRate { get; private set; }
        public string Title { get; private set; }
        public IPresentViewModel Reward { get; private set; }
    }
}
