/*
 * Fetches the chapter list for a world through a repository. Load creates a Loader for the given
 * world ID, adds it to its list and returns that Loader's fetch. A Loader returns its stored list
 * if it has one; otherwise it requests a list and stores it.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.World.Chapter;
using UniRx;

namespace Program.Scripts.Domains.MyData.Quest
{
    public class ListableChaptersLoader
    {
        private List<Loader> _loaders;
        private IChapterRepository _chapterRepository;
        public ListableChaptersLoader(IChapterRepository chapterRepository)
        {
            _loaders = new List<Loader>();
            _chapterRepository = chapterRepository;
        }

        public IObservable<List<ListableChapter>> Load(Domains.World.ID worldId)
        {
            var newLoader = new Loader(worldId, _chapterRepository);
            _loaders.Add(newLoader);
            return newLoader.LoadListableChapters();
        }

        private class Loader
        {
            private Domains.World.ID _worldId;
            private IChapterRepository _chapterRepository;
            private List<ListableChapter> ListableChapters;

            public Loader(Domains.World.ID worldId, IChapterRepository chapterRepository)
            {
                _worldId = worldId;
                _chapterRepository = chapterRepository;
            }

    		// このローダで返すデータをAPIから取得する
    		public IObservable<List<ListableChapter>> LoadListableChapters()
    		{
                if (ListableChapters != null)
                {
                    return Observable.Return(ListableChapters);
                }
                else
    			{
                    // The predicate always returns true, so it stores each list the source emits,
                    // and Last passes on only the final list once the source completes. A source
                    // that completes without emitting any list ends in an error instead.
                    return _chapterRepository.GetList(_worldId).Last(
                        chapters =>{
                            ListableChapters = chapters;
                            return true;
                        });
                }
    		}
        }
    }
}
