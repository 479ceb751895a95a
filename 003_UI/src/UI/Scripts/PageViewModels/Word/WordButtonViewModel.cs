/*
 * Wraps one word as a library button that exposes its name, seen state and voice flag. On click it
 * publishes the word to the shared selection subject.
 */
using UI.Scripts.Interfaces.Library;
using UniRx;

namespace UI.Scripts.PageViewModels.Word
{
	public class WordButtonViewModel : IWordButtonViewModel
	{
		private readonly Program.Scripts.Domains.Word.Word _word;
		private readonly Subject<Program.Scripts.Domains.Word.Word> _wordSelected;
		

		public WordButtonViewModel(
			Program.Scripts.Domains.Word.Word word,
			Subject<Program.Scripts.Domains.Word.Word> wordSelected)
		{
			_word = word;
			_wordSelected = wordSelected;
		}

		// 船酔い、フナヨイ、ふなよい
		public string NameText => _word.Name.Value;

		// プレイヤーが見たことがあるか
		public bool IsAlreadySeen => _word.IsAlreadySeenValue;

		public IObservable<bool> IsAlreadySeenAsObservable => _word.IsAlreadySeen;
		
		public bool HasVoice => _word.HasVoice();

		public void OnClickWordButton()
		{
			// Subscribers receive the word before SeenWord runs on it.
			_wordSelected.OnNext(_word);
			_word.SeenWord();
		}
	}
}
