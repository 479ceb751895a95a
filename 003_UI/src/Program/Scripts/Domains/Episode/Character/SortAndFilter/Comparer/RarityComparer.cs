/*
 * Orders character stories by rarity by passing the character models of the two stories to the
 * character-level rarity comparer.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.CharacterSortFilter.Comparer;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer
{
    /// <summary>
    /// レアリティによる比較
    /// </summary>
    public class RarityComparer : IComparer<CharacterStory>
    {
        public int Compare(CharacterStory x, CharacterStory y)
        {
            var comparer = new Program.Scripts.Domains.Character.CharacterSortFilter.Comparer.RarityComparer();
            return comparer.Compare(x.CharacterModel, y.CharacterModel);
        }
    }
}
