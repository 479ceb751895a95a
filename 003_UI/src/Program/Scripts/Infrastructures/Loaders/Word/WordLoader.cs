using System.Collections.Generic;
using Program.Scripts.Infrastructures.Http.Word;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Word
{
    /// <summary>
    /// Keeps the word list after the first fetch; RefreshList fetches it again.
    /// </summary>
    public class WordLoader
    {
        private readonly IWordHttp _http;

        private List<Domains.Word.Word> _words;

        public WordLoader(IWordHttp http)
        {
            _http = http;
        }

        public IObservable<List<Domains.Word.Word>> GetList()
        {
            if (_words != null) return Observable.Return(_words);
            return _http.GetList().Do(words => _words = words);
        }

        public IObservable<Unit> RefreshList()
        {
            return _http.GetList().Do(words => _words = words).AsUnitObservable();
        }

        /// <summary>
        /// Once the server has it, the word in hand is marked seen too, so its views update.
        /// </summary>
        public IObservable<Unit> See(Domains.Word.Word word)
        {
            return _http.See(word).Do(_ => word.SeenWord()).AsUnitObservable();
        }
    }
}
