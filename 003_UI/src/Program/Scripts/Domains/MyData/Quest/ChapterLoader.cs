/*
 * Hands out chapter data by chapter ID and keeps one small Loader per distinct ID in a list. Load
 * reuses a Loader whose ID has the same value or else creates and stores one. A Loader keeps no
 * chapter data and calls the repository's Find each time.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.World.Chapter;
using UniRx;

namespace Program.Scripts.Domains.MyData.Quest
{
    public class ChapterLoader
    {
        private List<Loader> _loaders;
        private IChapterRepository _chapterRepository;
        public ChapterLoader(IChapterRepository chapterRepository)
        {
            _loaders = new List<Loader>();
            _chapterRepository = chapterRepository;
        }

        public IObservable<Domains.World.Chapter.Chapter> Load(ID chapterId)
        {
            // This is a linear search by ID value, so two ID objects with the same Value share a
            // Loader. For example, loading chapter 3 twice leaves one Loader but makes two Find
            // calls.
            foreach (var loader in _loaders)
            {
                if (loader.IsSameChapter(chapterId))
                {
                    return loader.LoadQuests();
                }
            }

            var newLoader = new Loader(chapterId, _chapterRepository);
            _loaders.Add(newLoader);
            return newLoader.LoadQuests();
        }

        private class Loader
        {
            private ID _chapterId;
            private IChapterRepository _chapterRepository;

            public Loader(ID chapterId, IChapterRepository chapterRepository)
            {
                _chapterId = chapterId;
                _chapterRepository = chapterRepository;
            }

    		// このローダで返すデータをAPIから取得する
            public IObservable<Domains.World.Chapter.Chapter> LoadQuests()
            {
                return _chapterRepository.Find(_chapterId);
            }

            public bool IsSameChapter(ID chapterId)
            {
                return _chapterId.Value == chapterId.Value;
            }
        }
    }
}
