/*
 * Word repository that forwards list, refresh and seen calls to a WordLoader, which wraps an HTTP
 * client and a factory. GetInstance lazily builds one shared instance over the shared ApiClient.
 * The public constructor lets callers inject a different loader instead.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.Word;
using Program.Scripts.Infrastructures.Http.Word;
using Program.Scripts.Infrastructures.Loaders.Word;
using UniRx;

namespace Program.Scripts.Domains.Word
{
    public class WordRepository : IWordRepository
    {
        private static WordRepository _instance;
        private readonly WordLoader _loader;

        public WordRepository(WordLoader loader)
        {
            _loader = loader;
        }

        public static WordRepository GetInstance()
        {
            // The first call creates and caches the instance; later calls return that same object.
            if (_instance != null) return _instance;
            _instance = new WordRepository(new WordLoader(new WordHttp(ApiClient.GetInstance(), new WordFactory())));

            return _instance;
        }

        public IObservable<List<Word>> GetList()
        {
            return _loader.GetList();
        }

        public IObservable<Unit> RefreshList()
        {
            return _loader.RefreshList();
        }

        public IObservable<Unit> See(Word word)
        {
            return _loader.See(word);
        }
    }
}
