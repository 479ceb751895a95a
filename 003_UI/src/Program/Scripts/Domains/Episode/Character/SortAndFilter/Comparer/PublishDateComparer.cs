/*
 * Orders character stories by publish date as the character-level publish date comparer judges
 * each character model, not by any episode's own data.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.CharacterSortFilter.Comparer;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer
{
    /// <summary>
    /// キャラクターストーリーの公開日による比較
    /// </summary>
    public class PublishDateComparer : IComparer<CharacterStory>
    {
        public int Compare(CharacterStory x, CharacterStory y)
        {
            var comparer = new Program.Scripts.Domains.Character.CharacterSortFilter.Comparer.PublishDateComparer();
            return comparer.Compare(x.CharacterModel, y.CharacterModel);
        }
    }
}
