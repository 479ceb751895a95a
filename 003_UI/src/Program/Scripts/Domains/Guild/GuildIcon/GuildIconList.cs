/*
 * Wraps a list of guild icons, offering a filtered copy of the normal icons, the whole list as is,
 * and a bulk clear of new marks.
 */
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Guild.GuildIcon
{
    public class GuildIconList
    {
        /// <summary> ギルドアイコンリスト </summary>
        private readonly List<Program.Scripts.Domains.Guild.GuildIcon.GuildIcon> _iconList;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GuildIconList(List<Program.Scripts.Domains.Guild.GuildIcon.GuildIcon> iconList)
        {
            _iconList = iconList;
        }
        
        /// <summary>
        /// 通常アイコンのリスト取得
        /// </summary>
        public List<Program.Scripts.Domains.Guild.GuildIcon.GuildIcon> GetNormalList()
        {
            // Builds a new list on each call, but its elements are the same GuildIcon objects, so
            // MarkAllAsRead also affects them.
            return _iconList.Where(x => x.isNormal)
                   .ToList();
        }
        
        /// <summary>
        /// すべてのアイコンを取得
        /// </summary>
        public List<Program.Scripts.Domains.Guild.GuildIcon.GuildIcon> GetAllIconList()
        {
            // Returns the stored list itself, so a caller's changes to it show up in this object.
            return _iconList;
        }

        /// <summary>
        /// すべてのアイコンを読んだと通知
        /// </summary>
        public void MarkAllAsRead()
        {
            _iconList.ForEach(guildIcon => guildIcon.MarkAsRead());
        }
    }
}
