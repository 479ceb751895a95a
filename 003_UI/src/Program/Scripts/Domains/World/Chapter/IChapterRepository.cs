/*
 * Lists ListableChapter values for a world ID, or finds one Chapter by chapter ID.
 */
using UniRx;
using System.Collections.Generic;

namespace Program.Scripts.Domains.World.Chapter
{
    public interface IChapterRepository
    {
        IObservable<List<ListableChapter>> GetList(Domains.World.ID worldId);
        IObservable<Chapter> Find(ID chapterId);
    }
}
