/*
 * Reads and writes a guild's icon list over one path. GET fetches the normal-type icons and maps
 * the first GuildIconList message to the domain list, while PUT sends a full domain list back,
 * rebuilt as protobuf, to mark icons as read. The aliases tell the same-named types apart:
 * GuildIcon for the domain side and App.Models for the wire format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using ProtoBuf;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Guild.GuildIcon;
using Program.Scripts.Infrastructures.Factories.Guild.Icon;
using UniRx;
using Unit = UniRx.Unit;
using GuildIcon = Program.Scripts.Domains.Guild.GuildIcon;
using GuildIconList = App.Models.GuildIconList;

namespace Program.Scripts.Infrastructures.Http.Guild.Icon
{
    public class GuildIconHttp: IGuildIconHttp
    {
        const string API_GUILD_ICON_ROOT = "/guilds/{0}/guild_icons";

        IApiClient _client;

        public GuildIconHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }
        
        public IObservable<GuildIcon.GuildIconList> GetIconList(uint guildId)
        {
            var url = string.Format(API_GUILD_ICON_ROOT, guildId);
            // Limits the listing to the normal type through the query string; the PUT below uses
            // the path without it.
            url += "?type=normal";
            return _client.Get(url)
                .Select(MakeGuildIconListByProtobufs)
                .First();
        }

        public IObservable<Unit> MarkGuildIconAsRead(uint guildID, GuildIcon.GuildIconList guildIconList)
        {
            var url = string.Format(API_GUILD_ICON_ROOT, guildID);
            var body = MakeGuildIconListForProtobufs(guildIconList);
            return _client.Put(url, new List<IExtensible>() { body })
                .Select(x => Unit.Default)
                .First();
        }

        GuildIconList MakeGuildIconListForProtobufs(GuildIcon.GuildIconList guildIconList)
        {
            var guildIconListModel = new GuildIconList();
            // Each domain icon is copied field by field into a new message in list order; the icon
            // type is cast by numeric value, so both enums must share numbers.
            guildIconList.GetAllIconList().ForEach(guildIcon =>
            {
                var id = guildIcon.ID;
                var iconType = guildIcon.IconType;
                var resourceId = guildIcon.ResourceID;
                var name = guildIcon.Name;
                var isNew = guildIcon.IsNew;
                var model = new App.Models.GuildIcon
                {
                    ID = id, iconType = (App.Models.GuildIcon.IconType) iconType, resourceId = resourceId, name = name, isNew = isNew
                };
                guildIconListModel.items.Add(model);
            });

            return guildIconListModel;
        }

        GuildIcon.GuildIconList MakeGuildIconListByProtobufs(List<IExtensible> protobufs)
        {
            return protobufs.Cast<GuildIconList>()
                .Select(GuildIconListFactory.Make)
                .First();
        }
    }
}
