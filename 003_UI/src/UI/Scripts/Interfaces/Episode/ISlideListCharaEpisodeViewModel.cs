/*
 * Holds the character thumbnails as a reactive property whose value is a whole list, so only
 * replacing the list raises change.
 */
using System.Collections.Generic;
using UniRx;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Episode
{
    public interface ISlideListCharaEpisodeViewModel
    {
        /// 表示するキャラクター情報のViewModel用リスト
        IReadOnlyReactiveProperty<List<ICommonCharacterThumbnailViewModel>> CharacterList { get; }
    }
}
