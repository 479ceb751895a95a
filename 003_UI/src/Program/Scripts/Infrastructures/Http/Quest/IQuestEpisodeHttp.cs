/*
 * Quest episode contract: start and end calls keyed by chapter ID and quest ID, plus opening a
 * quest group by QuestGroupID; each emits only Unit.
 */
using System;
using Program.Scripts.Domains.Quest.QuestBattle;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Quest
{
    public interface IQuestEpisodeHttp
    {
        IObservable<Unit> StartQuestEpisode(int chapterId, int questId);
        IObservable<Unit> EndQuestEpisode(int chapterId, int questId);
        IObservable<Unit> OpenQuestGroupByKey(QuestGroupID questGroupId);
    }
}
