/*
 * Quest-side contract that lists world IDs, lists chapters for a world ID, fetches one chapter,
 * and starts, ends or opens quest content, each through a UniRx observable.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Domains.World;
using Program.Scripts.Domains.World.Chapter;

namespace Program.Scripts.Domains.MyData.Quest
{
    public interface IQuestContext
    {
        IObservable<List<Domains.World.ID>> GetListableWoldID();
        IObservable<List<ListableChapter>> GetListableChaptersObservable(Domains.World.ID worldId);
        IObservable<Domains.World.Chapter.Chapter> GetChapterObservable(Domains.World.Chapter.ID chapterId);
        /// <summary>
        /// The emitted Unit carries no data, so only its arrival, completion or error is meaningful
        /// to subscribers.
        /// </summary>
        IObservable<Unit> StartQuestEpisode(Domains.World.Chapter.ID chapterId, Domains.Quest.ID questId);
        IObservable<Unit> EndQuestEpisode(Domains.World.Chapter.ID chapterId, Domains.Quest.ID questId);
        IObservable<Unit> OpenQuestGroupByKey(QuestGroupID questGroupId);
    }
}
