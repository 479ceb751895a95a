/*
 * Holds main-story chapter data, with MainEpisode entries grouped under a MainStory.
 * MainStoryFactory builds a MainStory from a MainScenario protobuf message. Each protobuf episode
 * is converted by EpisodeFactory.Make, and the converted episodes are kept in source order. The
 * chapter id is wrapped in World.Chapter.ID, and the other chapter fields are passed across
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace Program.Scripts.Domains.Episode.Main {
    /// <summary>
    /// メインストーリーのエピソード
    /// </summary>
    public class MainEpisode {
        /// <summary>
        /// ID
        /// </summary>
        public ID ID { get; }

        /// <summary>
        /// エピソードの順番
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// エピソードのタイトル
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// セクションタイトル
        /// </summary>
        public string SectionTitle { get; }

        public MainEpisode(ID id, int index, string title, string sectionTitle) {
            ID = id;
            Index = index;
            Title = title;
            SectionTitle = sectionTitle;
        }
    }

    /// <summary>
    /// メインのストーリー
    /// </summary>
    public class MainStory {
        /// <summary>
        /// ID
        /// </summary>
        public World.Chapter.ID ChapterID { get; }

        /// <summary>
        /// 章ID
        /// </summary>
        public string ChapterResourceID { get; }

        /// <summary>
        /// 章の順番
        /// </summary>
        public int ChapterIndex { get; }

        /// <summary>
        /// 章のタイトル
        /// </summary>
        public string ChapterTitle { get; }

        /// <summary>
        /// エピソードのリスト
        /// </summary>
        public List<MainEpisode> Episodes { get; }

        /// <summary>
        /// The episodes list is stored by reference, not copied, so changes made through the
        /// caller's list also show in Episodes.
        /// </summary>
        public MainStory(World.Chapter.ID id, string resourceID, int index, string title, List<MainEpisode> episodes) {
            ChapterID = id;
            ChapterResourceID = resourceID;
            ChapterIndex = index;
            ChapterTitle = title;
            Episodes = episodes;
        }
    }

    /// <summary>
    /// メインのストーリーを生成するファクトリー
    /// </summary>
    public static class MainStoryFactory {
        public static MainStory Make(MainScenario protobuf) {
            // ToList runs the Select projection once, so the story holds a concrete list rather
            // than a deferred query that would call EpisodeFactory.Make again on each enumeration.
            var episodeList = protobuf.episodes
                .Select(EpisodeFactory.Make)
                .ToList();

            return new MainStory(
                new World.Chapter.ID(protobuf.chapterId),
                protobuf.resourceID,
                protobuf.chapterIndex,
                protobuf.chapterTitle,
                episodeList);
        }
    }
}
