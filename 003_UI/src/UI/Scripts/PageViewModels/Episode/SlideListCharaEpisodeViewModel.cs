/*
 * Exposes a reactive character thumbnail list exactly as given, storing the same reference, so
 * views follow whatever list the property currently holds.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Episode;
using UniRx;

namespace UI.Scripts.PageViewModels.Episode
{
  public class SlideListCharaEpisodeViewModel : ISlideListCharaEpisodeViewModel
  {
    public SlideListCharaEpisodeViewModel(IReadOnlyReactiveProperty<List<ICommonCharacterThumbnailViewModel>> characterList)
    {
      CharacterList = characterList;
    }
    public IReadOnlyReactiveProperty<List<ICommonCharacterThumbnailViewModel>> CharacterList { get; private set; }
  }
}
