/*
 * Holds side-story series data. SideStoryFactory turns a SideScenario protobuf message into a
 * SideStory whose properties are set only in the constructor. Each entry in its scenarios is
 * converted in order through EpisodeFactory.Make.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;

namespace Program.Scripts.Domains.Episode.Side {
    /// <summary>
    /// サイドストーリー
    /// </summary>
    public class SideStory {
        /// <summary>
        /// シリーズのID
        /// </summary>
        public int ID { get; }

        /// <summary>
        /// リソースのID
        /// </summary>
        public string ResourceID { get; }

        /// <summary>
        /// シリーズの名称
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// 配信日時
        /// </summary>
        public DateTime PublishDate { get; }

        /// <summary>
        /// エピソードのリスト
        /// </summary>
        public List<Episode> Episodes { get; }

        /// <summary>
        /// The episodes list is kept by reference, so the caller and the story share the same list.
        /// </summary>
        public SideStory(int id, string resourceID, string title, DateTime publishDate, List<Episode> episodes) {
            ID = id;
            ResourceID = resourceID;
            Title = title;
            PublishDate = publishDate;
            Episodes = episodes;
        }
    }

    /// <summary>
    /// サイドストーリーを生成するファクトリー
    /// </summary>
    public class SideStoryFactory {
        public static SideStory Make(SideScenario protobuf) {
            var episodeList = protobuf.scenarios
                .Select(EpisodeFactory.Make)
                .ToList();
            return new SideStory(
                protobuf.id,
                protobuf.id.ToString(),
                protobuf.title,
                new DateTime((long)protobuf.publishDate),
                episodeList
            );
        }
    }
}
