/*
 * Converts the server's guild icon catalogue into a GuildIconList. Each icon's id, type, resource
 * id, name and new flag are copied, in order.
 */
using Program.Scripts.Domains.Guild.GuildIcon;
using System.Linq;

namespace Program.Scripts.Infrastructures.Factories.Guild.Icon
{
    public class GuildIconListFactory
    {
        public static GuildIconList Make(App.Models.GuildIconList dto)
        {
            // ToList builds every icon immediately, so an empty items list gives an empty
            // catalogue.
            var guildIcons = dto.items.Select(MakeGuildIcon).ToList();
            
            return new GuildIconList(guildIcons);
        }
        
        private static Program.Scripts.Domains.Guild.GuildIcon.GuildIcon MakeGuildIcon(App.Models.GuildIcon guildIcon)
        {
            var id = guildIcon.ID;
            // By number; the wire's Event (2) icons have no member here.
            var iconType = (IconType) guildIcon.iconType;
            var resourceId = guildIcon.resourceId;
            var name = guildIcon.name;
            var isNew = guildIcon.isNew;
            
            return new Domains.Guild.GuildIcon.GuildIcon(id, iconType, resourceId, name, isNew);
        }
    }
}
