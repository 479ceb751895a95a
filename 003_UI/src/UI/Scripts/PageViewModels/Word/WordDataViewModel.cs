/*
 * Read-only view of one selected word for the description pane: image resource ID, name,
 * description text, and one voice play button per voice entry.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Library;
using UniRx;

namespace UI.Scripts.PageViewModels.Word
{
	public class WordDataViewModel : IWordDataViewModel
	{
		private readonly Program.Scripts.Domains.Word.Word _word;
		
		public WordDataViewModel(Program.Scripts.Domains.Word.Word word)
		{
			_word = word;
		}
		// 説明領域の画像
		public string DescrptionImageID => _word.ResourceID;
		
		/// <summary>
		/// Builds a new list of new button view models on every read.
		/// </summary>
		public List<INPCVoicePlayButtonViewModel> VoiceDataList =>
			_word.Voices.Select(pair => new NPCVoicePlayButtonViewModel(pair.Key, pair.Value)).Cast<INPCVoicePlayButtonViewModel>().ToList(); 
		
		public string NameText => _word.Name.Value;
		
		public string DescriptionText => _word.Description.Value;
	}
}
