/*
 * Owns the selection subject that links the word list to the detail pane. Buttons built by
 * SlideListWordLibraryViewModel push into it, WordData maps each pushed word to a
 * WordDataViewModel, and a subscription here asks WordComponent to mark new words as seen.
 */
using Program.Scripts.Components.Word; 
using Program.Scripts.Domains.Word;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Library;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Word
{
	public class WordLibraryViewModel : IWordLibraryViewModel
	{
		private readonly CompositeDisposable _disposable = new CompositeDisposable();
		private readonly Subject<Program.Scripts.Domains.Word.Word> _wordSelected;
		private bool _isLoaded;
		public ISlideListWordLibraryViewModel SlideListWord { get; }
		public IObservable<IWordDataViewModel> WordData { get; } 

		public WordLibraryViewModel(IObservable<List<Program.Scripts.Domains.Word.Word>> observableWordList)
		{
			_isLoaded = false;
			_wordSelected = new Subject<Program.Scripts.Domains.Word.Word>();
			SlideListWord = new SlideListWordLibraryViewModel(observableWordList, _wordSelected);

			WordData = _wordSelected
				.Select(word => new WordDataViewModel(word))
				.Cast<WordDataViewModel, IWordDataViewModel>();
			
			// Only this subscription is held in _disposable. Dispose clears it and leaves the
			// subject and WordData as they are.
			_wordSelected
				.Subscribe(MarkAsSeenIfNew, Debug.LogException)
				.AddTo(_disposable);
		}

		public void Dispose() => _disposable.Clear();
		
		private void MarkAsSeenIfNew(Program.Scripts.Domains.Word.Word word)
		{
			if (word.IsNew())
			{
				// Errors from See are logged rather than thrown.
				WordComponent.GetInstance().See(word).Subscribe(_ => { }, Debug.LogException);
			}
		}
	}
}
