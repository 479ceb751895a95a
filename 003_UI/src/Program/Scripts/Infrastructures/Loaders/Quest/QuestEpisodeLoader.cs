/*
 * Forwards quest episode calls to the IQuestEpisodeHttp passed in: starting and ending an episode
 * by chapter and quest ID, and OpenQuestGroupByKey.
 */
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Infrastructures.Http.Quest;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.Quest
{
    public class QuestEpisodeLoader
    {
        private readonly IQuestEpisodeHttp _http;

        public QuestEpisodeLoader(IQuestEpisodeHttp http)
        {
            _http = http;
        }

        /// <summary>
        /// Select maps every value the HTTP call emits to Unit.Default, so callers learn only that
        /// a value arrived, not its content.
        /// </summary>
        public IObservable<Unit> StartQuestEpisode(
            int chapterId,
            int questId
        )
        {
            return _http
                .StartQuestEpisode(chapterId, questId)
                .Select(_ => Unit.Default);
        }

        /// <summary>
        /// Same mapping as StartQuestEpisode, so the end call also reports only a Unit.
        /// </summary>
        public IObservable<Unit> EndQuestEpisode(
            int chapterId,
            int questId
        )
        {
            return _http
                .EndQuestEpisode(chapterId, questId)
                .Select(_ => Unit.Default);
        }

        /// <summary>
        /// The HTTP call already yields Unit, so no mapping is needed.
        /// </summary>
        public IObservable<Unit> OpenQuestGroupByKey(QuestGroupID questGroupId)
        {
            return _http.OpenQuestGroupByKey(questGroupId);
        }
    }
}
