/*
 * Describes one guild icon choice; everything is fixed at construction except the new mark, which
 * MarkAsRead clears and nothing here sets again.
 */
using System;

using IconType = Program.Scripts.Domains.Guild.GuildIcon.IconType;

namespace Program.Scripts.Domains.Guild.GuildIcon
{
    public class GuildIcon
    {
        public GuildIcon(uint id, 
                         IconType iconType, 
                         string resourceId, 
                         string name, 
                         bool isNew)
        {
            // IconType here is the property; isNormal compares it to IconType.Normal, where C#
            // reads the second IconType as the enum type despite the shared name.
            ID                = id;
            IconType          = iconType;
            ResourceID        = resourceId;
            Name              = name;
            IsNew             = isNew;
        }
        
        /// <summary>ID</summary>
        public uint              ID                    { get; }
        /// <summary>ギルドアイコン種類</summary>
        public IconType          IconType              { get; }
        /// <summary>リソースID</summary>
        public string            ResourceID            { get; }
        /// <summary>ギルドアイコン名</summary>
        public string            Name                  { get; }

        /// <summary>New表示かどうか</summary>
        public bool IsNew { get; private set; }
        
        /// <summary>
        /// 通常アイコン
        /// </summary>
        public bool isNormal => IconType.Equals(IconType.Normal);

        /// <summary>
        /// 開いたことを通知してNewをはずす
        /// </summary>
        public void MarkAsRead()
        {
            // One-way change: once false, IsNew stays false for this instance;
            // GuildIconList.MarkAllAsRead calls this on every icon it holds.
            IsNew = false;
        }
    }
}
