/*
 * Orders character stories by mana element. Each story's character model goes to the
 * character-level element comparer, and a new one is created for every comparison; episodes play
 * no part.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.CharacterSortFilter.Comparer;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer
{
    /// <summary>
    /// マナ属性による比較
    /// </summary>
    public class ElementComparer : IComparer<CharacterStory>
    {
        public int Compare(CharacterStory x, CharacterStory y)
        {
            var comparer = new Program.Scripts.Domains.Character.CharacterSortFilter.Comparer.ElementComparer();
            return comparer.Compare(x.CharacterModel, y.CharacterModel);
        }
    }
}
