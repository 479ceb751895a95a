/*
 * Flat view data for one episode row, built either from a generic Episode with its type given or
 * from a MainEpisode whose type is derived. Both constructors leave the reward text, reward count,
 * currency icon ID and event name at empty or zero.
 */
using UI.Scripts.UIEnum;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;

namespace Program.Scripts.Domains.Episode
{
    public class EpisodeInfomation
    {
        public EpisodeInfomation(EpisodeType type, Episode episode, string resourceId, int chapterNumber,
            string paragraphNumberText)
        {
            IsReleased = episode.IsOpen;
            EpisodeType = type;
            IsAlreadyRead = episode.HasViewed;
            EpisodeID = episode.ID;
            ResourceID = resourceId;
            ChapterNumber = chapterNumber;
            ParagraphNumberText = paragraphNumberText;
            StoryNumber = episode.Index;
            EpisodeText = episode.Title;
            SectionTitle = episode.SectionTitle;
            // Acquisition mirrors the viewed flag, so a viewed episode always counts as acquired.
            IsAcquired = episode.HasViewed;
            RewardText = string.Empty;
            RewardCount = 0;
            CurrencyIconID = 0;
            EventNameText = string.Empty;
        }

        public EpisodeInfomation(MainEpisode episode, string resourceId, int chapterNumber)
        {
            // Main episodes that are TutorialEpisode instances are typed Tutorial; all others are
            // typed Main.
            EpisodeType = episode is TutorialEpisode ? EpisodeType.Tutorial : EpisodeType.Main;
            EpisodeID = episode.ID;
            StoryNumber = episode.Index;
            EpisodeText = episode.Title;
            // Here the section title fills the paragraph text, while SectionTitle and IsAcquired
            // are never set and stay null and false.
            ParagraphNumberText = episode.SectionTitle;
            ResourceID = resourceId;
            ChapterNumber = chapterNumber;
            // Main episodes are always shown as released and read.
            IsReleased = true;
            IsAlreadyRead = true;
            RewardText = string.Empty;
            RewardCount = 0;
            CurrencyIconID = 0;
            EventNameText = string.Empty;
        }

        public ID EpisodeID { get; }
        public string ResourceID { get; }
        public int ChapterNumber { get; }
        public bool IsReleased { get; }
        public EpisodeType EpisodeType { get; }
        public bool IsAlreadyRead { get; }
        public bool IsAcquired { get; }
        public string ParagraphNumberText { get; }
        public int StoryNumber { get; }
        public string EpisodeText { get; }
        public string SectionTitle { get; }
        public string RewardText { get; }
        public int RewardCount { get; }
        public int CurrencyIconID { get; }
        public string EventNameText { get; }
    }
}
