/*
 * Copies a character episode reward's name and count and builds an item thumbnail from its
 * resource ID, for the reward shown after a character episode is read.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Episode;
using Program.Scripts.Domains.Episode.Character;

namespace UI.Scripts.PageViewModels.Episode
{
  public class RewardObtainViewModel : IRewardObtainViewModel
  {
    public RewardObtainViewModel(CharacterEpisodeReward characterEpisodeReward)
    {
      CommonItemThumbnailViewModel = new EpisodeItemRewardThumbnailViewModel(characterEpisodeReward.ResourceID);
      Name = characterEpisodeReward.Name;
      Count = characterEpisodeReward.Count;
    }
    public ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; }
    public string Name { get; }
    public int Count { get; }
  }
}
