/*
 * Orders character stories by character name by handing each comparison to the character-level
 * name comparer, applied to the two stories' character models.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.CharacterSortFilter.Comparer;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer
{
    /// <summary>
    /// キャラクター名による比較
    /// </summary>
    public class NameComparer : IComparer<CharacterStory>
    {
        public int Compare(CharacterStory x, CharacterStory y)
        {
            var comparer = new Program.Scripts.Domains.Character.CharacterSortFilter.Comparer.NameComparer();
            return comparer.Compare(x.CharacterModel, y.CharacterModel);
        }
    }
}
