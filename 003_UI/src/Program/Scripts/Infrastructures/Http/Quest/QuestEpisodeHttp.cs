/*
 * Sends quest episode progress updates and quest group open requests through an IApiClient. Each
 * call ignores the response content and emits a single Unit. The episode methods put the quest ID
 * in the path and the chapter ID in a QuestEpisodeProgressParameter body sent by PUT. Opening a
 * group is a POST with no body.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Quest.QuestBattle;
using ProtoBuf;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Http.Quest
{
    public class QuestEpisodeHttp : IQuestEpisodeHttp
    {
        /// <summary>
        /// {0} is the quest ID, so 12 gives "/quest_episodes/myself/12/progress".
        /// </summary>
        const string QUEST_EPISODE_PROGRESS_UPDATE = "/quest_episodes/myself/{0}/progress";

        const string OPEN_QUEST_GROUP_BY_KEY_END_POINT = "/quest_groups/{0}/open";

        readonly IApiClient _client;

        public QuestEpisodeHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        /// <summary>
        /// chapterId travels in the PUT body with progress type Start, while questId only selects
        /// the path.
        /// </summary>
        public IObservable<Unit> StartQuestEpisode(int chapterId, int questId)
        {
            var body = new QuestEpisodeProgressParameter
            {
                chapterId = chapterId,
                episodeProgress = QuestEpisodeProgressParameter.EpisodeProgressType.Start
            };

            var protobufs = new List<IExtensible> { body };

            // AsUnitObservable drops whatever the server returned, and First completes the
            // observable after one response.
            return _client.Put(string.Format(QUEST_EPISODE_PROGRESS_UPDATE, questId), protobufs)
                .AsUnitObservable()
                .First();
        }

        /// <summary>
        /// Same PUT as StartQuestEpisode, except the state is Complete instead of Start.
        /// </summary>
        public IObservable<Unit> EndQuestEpisode(int chapterId, int questId)
        {
            var body = new QuestEpisodeProgressParameter
            {
                chapterId = chapterId,
                episodeProgress = QuestEpisodeProgressParameter.EpisodeProgressType.Complete
            };

            var protobufs = new List<IExtensible> { body };

            return _client.Put(string.Format(QUEST_EPISODE_PROGRESS_UPDATE, questId), protobufs)
                .AsUnitObservable()
                .First();
        }

        /// <summary>
        /// Posts with no body to the group's open path; a group ID value of 5 posts to
        /// "/quest_groups/5/open".
        /// </summary>
        public IObservable<Unit> OpenQuestGroupByKey(QuestGroupID questGroupId)
        {
            return _client
                .Post(string.Format(OPEN_QUEST_GROUP_BY_KEY_END_POINT, questGroupId.Value))
                .AsUnitObservable()
                .First();
        }
    }
}
