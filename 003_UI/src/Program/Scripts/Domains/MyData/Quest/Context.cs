/*
 * Gathers the quest loaders behind one object: world IDs, listable chapters per world, single
 * chapters, and starting, ending and opening quest episodes and groups. Each method forwards to
 * one loader. The episode calls first unwrap the chapter and quest IDs to their values.
 * GetInstance builds a shared instance on its first call.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Infrastructures.Http.Quest;
using Program.Scripts.Infrastructures.Loaders.Quest;
using UniRx;

namespace Program.Scripts.Domains.MyData.Quest
{
    public class Context: IQuestContext
    {
        ListableChaptersLoader _listableChaptersChaperLoader;
        ChapterLoader _chapterLoader;
        ListableWorldLoader _worldLoader;
        QuestEpisodeLoader _questEpisodeLoader;
        static Context _instance;
        /// <summary>
        /// Takes the loaders directly. An object made here is separate from the one GetInstance
        /// keeps.
        /// </summary>
        public Context(ListableChaptersLoader chapersLoader, ChapterLoader chapterLoader,
            ListableWorldLoader worldLoader, QuestEpisodeLoader questEpisodeLoader)
        {
            _listableChaptersChaperLoader = chapersLoader;
            _chapterLoader = chapterLoader;
            _worldLoader = worldLoader;
            _questEpisodeLoader = questEpisodeLoader;
        }

        public IObservable<List<Domains.World.ID>> GetListableWoldID()
        {
            return _worldLoader.GetListableWorldID();
        }

        public IObservable<List<ListableChapter>> GetListableChaptersObservable(Domains.World.ID worldId)
        {
            return _listableChaptersChaperLoader.Load(worldId);
        }

        public IObservable<Chapter> GetChapterObservable(Domains.World.Chapter.ID chapterId)
        {
            return _chapterLoader.Load(chapterId);
        }
        
        public IObservable<Unit> StartQuestEpisode(Domains.World.Chapter.ID chapterId, Domains.Quest.ID questId)
        {
            // Passes only the .Value of each ID, so the loader receives plain values rather than
            // the typed IDs.
            return _questEpisodeLoader.StartQuestEpisode(chapterId.Value, questId.Value);
        }

        public IObservable<Unit> EndQuestEpisode(Domains.World.Chapter.ID chapterId, Domains.Quest.ID questId)
        {
            return _questEpisodeLoader.EndQuestEpisode(chapterId.Value, questId.Value);
        }

        public IObservable<Unit> OpenQuestGroupByKey(Domains.Quest.QuestBattle.QuestGroupID questGroupId)
        {
            return _questEpisodeLoader.OpenQuestGroupByKey(questGroupId);
        }
        

	    public static Context GetInstance()
	    {
		    // On the first call, ?? builds and stores the instance, and later calls return it. The
		    // two chapter loaders get separate ChapterRepository objects, and each repository and
		    // the HTTP layer is built from ApiClient.GetInstance().
		    return _instance ?? (_instance = new Context(
			    new ListableChaptersLoader(
				    new Domains.World.Chapter.ChapterRepository(ApiClient.GetInstance())
			    ),
			    new ChapterLoader(
				    new Domains.World.Chapter.ChapterRepository(ApiClient.GetInstance())
			    ),
			    new ListableWorldLoader(
				    new WorldRepository(ApiClient.GetInstance())
			    ),
				
			    // Loaderを作成
			    new QuestEpisodeLoader(
			    	// LoaderにHttp処理を渡す
				    new QuestEpisodeHttp(ApiClient.GetInstance())
			    )
		    ));
	    }
    }
}
