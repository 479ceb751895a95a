/*
 * Tracks first visits to pages for sub-tutorials through an ISubTutorialRepository held by a
 * lazily created singleton. IsFirstAccess reports whether a page is being visited for the first
 * time. NotifyAccess reports a visit to the server.
 */
using System;
using UniRx;
using Program.Scripts.Domains.SubTutorial;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Components.SubTutorial
{
    public class SubTutorialComponent
    {
        private static SubTutorialComponent _instance;
        private ISubTutorialRepository _repository;
        
        public SubTutorialComponent(ISubTutorialRepository repository)
        {
            this._repository = repository;
        }
            
		public static SubTutorialComponent Instance
        {
            get { 
                // Created from SubTutorialRepository.GetInstance() on first access. The public
                // constructor lets another repository be injected.
                return _instance ?? (_instance = new SubTutorialComponent(SubTutorialRepository.GetInstance())); 
            }
        }

        /// <summary>
        /// Pageが初回アクセスかどうか判定
        /// </summary>
        /// <param name="page">判定したいページ</param>
        public IObservable<bool> IsFirstAccess(SubTutorialPage page)
        {
            return _repository.IsFirstAccess(page);
        }

        /// <summary>
        /// アクセスしたことをサーバーに通知する
        /// </summary>
        /// <param name="page">アクセスされたページ</param>
        public IObservable<Unit> NotifyAccess(SubTutorialPage page)
        {
            // The repository's observable is returned unchanged, so nothing is sent unless it is
            // subscribed to or the repository sends it eagerly.
            return _repository.NotifyAccess(page);
        }
    }

}
