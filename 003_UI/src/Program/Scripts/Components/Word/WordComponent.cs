/*
 * Singleton wrapper over the word repository whose list, refresh and See calls forward unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Word;
using UniRx;

namespace Program.Scripts.Components.Word
{
    public class WordComponent {
        
        
        private static WordComponent _instance;
        private readonly IWordRepository _repository;

        private WordComponent(IWordRepository repository) {
            _repository = repository;
        }

        /// <summary>
        /// Builds the single instance on the first call over WordRepository's instance and returns
        /// that same one afterwards; the constructor is private, so this is the only way to get
        /// one.
        /// </summary>
        public static WordComponent GetInstance() {
            if (_instance != null)
                return _instance;

            _instance = new WordComponent(WordRepository.GetInstance());
     
            return _instance;
        }
       
        public IObservable<List<Domains.Word.Word>> GetList() {
            return _repository.GetList();
        }
        
        public IObservable<Unit> RefresList() {
            return _repository.RefreshList();
        }

        public IObservable<Unit> See(Domains.Word.Word word) {
            return _repository.See(word);
        }
    }
}
