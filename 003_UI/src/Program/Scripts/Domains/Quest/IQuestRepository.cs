/*
 * Lists quests for a chapter ID at one Difficulity, as a UniRx observable list.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.World.Chapter;

namespace Program.Scripts.Domains.Quest
{
    public interface IQuestRepository
    {
        IObservable<List<Domains.Quest.Quest>> GetList(World.Chapter.ID chapterId, Difficulity difficulity);
    }
}
