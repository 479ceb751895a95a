/*
 * Declares a character result entry: DropItemRarity, name, count, parameters, and a nested
 * ICommonCharacterThumbnailViewModel for the thumbnail.
 */
using BattleStage.Scripts.Domain.Item;
using UI.Scripts.Interfaces.Character;

namespace UI.Scripts.Interfaces.Common
{
    public interface IResultCharacterViewModel
    {
        DropItemRarity Rarity { get; }
        string CharacterName { get; }
        int Count { get; }
        ICharacterParametersViewModel CharacterParameters { get; }
        ICommonCharacterThumbnailViewModel ThumbnailViewModel { get; }
    }
}
