/*
 * Orders character stories by group ID by passing the two character models to the character-level
 * group ID comparer, with a fresh comparer on each call.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.CharacterSortFilter.Comparer;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer
{
    public class GroupIDComparer : IComparer<CharacterStory>
    {
        public int Compare(CharacterStory x, CharacterStory y)
        {
            var comparer = new Program.Scripts.Domains.Character.CharacterSortFilter.Comparer.GroupIDComparer();
            return comparer.Compare(x.CharacterModel, y.CharacterModel);
        }
    }
}
