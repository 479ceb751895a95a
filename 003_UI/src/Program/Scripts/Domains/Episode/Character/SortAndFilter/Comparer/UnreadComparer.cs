/*
 * Orders character stories by whether they hold any episode that is released but not yet read,
 * checking normal and secret episodes together.
 */
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Episode.Character.SortAndFilter.Comparer
{
    public class UnreadComparer : IComparer<CharacterStory>
    {
        public int Compare(CharacterStory x, CharacterStory y)
        {
            // （指定した）キャラクターが未読状況かどうか
            var xIsUnread = x.CharacterNormalEpisodes
                .Concat(x.CharacterSecretEpisodes)
                .Any(episode => episode.IsReleased.Value && !episode.IsAlreadyRead.Value);
            var yIsUnread = y.CharacterNormalEpisodes
                .Concat(y.CharacterSecretEpisodes)
                .Any(episode => episode.IsReleased.Value && !episode.IsAlreadyRead.Value);
            
            // 未読状況が一緒だったら、
            if (xIsUnread == yIsUnread) return 0;
            
            // TRUEとFALSEの比較を行う（-1は昇順、1は降順）
            return xIsUnread ? 1 : -1;
        }
    }
}
