/*
 * Turns each emitted word list into a map from kana index tab to word button view models.
 * GetDictionaryByInitial matches each word's reading against one regex per tab and wraps each word
 * in a WordButtonViewModel that shares the selection subject passed in. The mapping runs for each
 * list delivered to each subscriber of WordButtonListMap, so the buttons are rebuilt on every
 * emission.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Word
{
	public class SlideListWordLibraryViewModel : ISlideListWordLibraryViewModel
	{
		private readonly List<Program.Scripts.Domains.Word.Word> _wordList;
		private readonly IObservable<Dictionary<LibraryIndexType, List<IWordButtonViewModel>>> _dictionary;
		private readonly Subject<Program.Scripts.Domains.Word.Word> _wordSelected;

		public IObservable<Dictionary<LibraryIndexType, List<IWordButtonViewModel>>> WordButtonListMap => _dictionary;

		public SlideListWordLibraryViewModel(
			IObservable<List<Program.Scripts.Domains.Word.Word>> observableWordList, 
			Subject<Program.Scripts.Domains.Word.Word> wordSelected)

		{
			// Select is lazy, so no grouping happens until WordButtonListMap is subscribed.
			_dictionary = observableWordList.Select(GetDictionaryByInitial);
			_wordSelected = wordSelected;
		}

		private Dictionary<LibraryIndexType, List<IWordButtonViewModel>> GetDictionaryByInitial(List<Program.Scripts.Domains.Word.Word> wordList)
		{
			// 五十音ごとの正規表現
			var regexDict = new Dictionary<LibraryIndexType, string>
			{
				{ LibraryIndexType.AToggle, "^[ぁ-お]" },
				{ LibraryIndexType.KaToggle, "^[か-ご]" },
				{ LibraryIndexType.SaToggle, "^[さ-ぞ]" },
				{ LibraryIndexType.TaToggle, "^[た-ど]" },
				{ LibraryIndexType.NaToggle, "^[な-の]" },
				{ LibraryIndexType.HaToggle, "^[は-ぽ]" },
				{ LibraryIndexType.MaToggle, "^[ま-も]" },
				{ LibraryIndexType.YaToggle, "^[ゃ-よ]" },
				{ LibraryIndexType.RaToggle, "^[ら-ろ]" },
				{ LibraryIndexType.WaToggle, "^[ゎ-ん]" },
				{ LibraryIndexType.AbcToggle, @"^\b[A-Z0-9]" },
			}.ToDictionary(pair => pair.Key, pair => new Regex(pair.Value));

			// LibraryIndexTypeごとに分ける
			var groupsByInitial = wordList.GroupBy(word => // 当てはまっているフィールドがない場合はAbcToggleにする
				{
					var yomi = word.Yomi.Value;
					foreach (var pair in regexDict)
					{
						// The first matching pattern wins. For example, the reading ふなよい begins
						// with ふ, which lies inside は-ぽ, so it lands under HaToggle.
						if (pair.Value.Match(yomi).Success)
						{
							return pair.Key;
						}
					}
					
					// Readings that match no pattern fall into AbcToggle, such as empty readings
					// or ones starting with katakana or lowercase Latin letters.
					return LibraryIndexType.AbcToggle;
				}, word =>
				{
					// <LibraryIndexType, List<IWordButtonViewModel>>にする
					return (IWordButtonViewModel) new WordButtonViewModel(word, _wordSelected);
				});


			// Keys come from regexDict, so all eleven tabs are always present, and a tab with no
			// words gets an empty list rather than a missing key.
			return regexDict.ToDictionary(pair => pair.Key,
				pair =>
				{
					// groupsByInitial is a deferred query, so each lookup here groups the whole
					// list again.
					var found = groupsByInitial.FirstOrDefault(group => group.Key == pair.Key);
					if (found is null)
					{
						return new List<IWordButtonViewModel>();
					}
					return found.ToList();
				});
		}
	}
}
