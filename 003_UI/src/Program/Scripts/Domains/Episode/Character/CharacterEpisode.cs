/*
 * One story episode of a character, with observable flags for whether it is released and whether
 * it has been read. The constructor seeds both flags. NewOpenCharacterEpisode and
 * ReadingCharacterEpisode only ever set them to true, so observers of IsReleased and IsAlreadyRead
 * see each change. The resource ID and evolution group name are read through the character on
 * every access.
 */
using Program.Scripts.Domains.Character;
using UniRx;

namespace Program.Scripts.Domains.Episode.Character
{
	public class CharacterEpisode
	{
		private readonly ReactiveProperty<bool> _isReleased = new ReactiveProperty<bool>();

		private readonly ReactiveProperty<bool> _isAlreadyRead = new ReactiveProperty<bool>();
		
		public CharacterEpisode
		(
			ID id,
			string title,
			bool isOpen,
			bool hasViewed,
			EpisodeKind episodeKind,
			Scripts.Domains.Character.Character character
		)
		{
			EpisodeID = id;
			EpisodeName = title;
			_isReleased.Value = isOpen;
			_isAlreadyRead.Value = hasViewed;
			EpisodeKind = episodeKind;
			Character = character;
			// The reward label and icon are fixed. The count comes from the episode kind: 5 for
			// Episode1, 15 for Episode2, otherwise 0.
			RewardText = "宝星石";
			RewardCount = CharacterEpisodeReward.RewardCount(episodeKind);
			CurrencyIconID = "Itm0003";
		}

		public ID EpisodeID { get;  }

		public string ResourceID => Character.ResourceID.Value;

		public EpisodeKind EpisodeKind { get; }

		public IReadOnlyReactiveProperty<bool> IsReleased => _isReleased;

		public string EvolutionGroupName => Character.Group.Name.Value;

		public int StoryNumber { get; }

		public string EpisodeName { get; }

		public IReadOnlyReactiveProperty<bool> IsAlreadyRead => _isAlreadyRead;

		public string RewardText { get; }

		public int RewardCount { get; }

		public string CurrencyIconID { get; }

		public Scripts.Domains.Character.Character Character { get; }

		public void NewOpenCharacterEpisode()
		{
			_isReleased.Value = true;
		}

		public void ReadingCharacterEpisode()
		{
			_isAlreadyRead.Value = true;
		}
	}
}
