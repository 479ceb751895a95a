/*
 * Builds a guild's member collection. MakeGuildMember converts each server member, reusing
 * GameUserFactory for the user and translating the post type. The resulting list is wrapped
 * together with the guild id supplied by the caller, since the members themselves do not carry it
 * here.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild.GuildMembers;
using UI.Scripts.UIEnum;
using GameUserFactory = Program.Scripts.Infrastructures.Factories.GameUser.GameUserFactory;
using Post = App.Models.Post;
using System.Linq;

namespace Program.Scripts.Infrastructures.Factories.Guild
{
    public class GuildMemberFactory
    {
        public static IGuildMembers Make(IEnumerable<App.Models.GuildMember> guildMembersModels, uint guildId)
        {
            // Keeps the server's order. ToList forces every conversion now, so an empty input
            // gives an empty member list.
            var guildMembers = guildMembersModels.Select(MakeGuildMember).ToList();
            
            return new Domains.Guild.GuildMembers.GuildMembers(guildId, guildMembers);
        }

        private static Domains.Guild.GuildMembers.GuildMember MakeGuildMember(App.Models.GuildMember guildMember)
        {
            var guildMemberId = guildMember.ID;
            var gameUserModel = guildMember.gameUser;
            var gameUser = GameUserFactory.Make(gameUserModel);
            // Stays None when the post type is none of the three handled cases.
            var guildPost = GuildPost.None;
            switch (guildMember.post.type)
            {
                // A member without a post becomes General, not None.
                case Post.PostType.NonPost:
                    guildPost = GuildPost.General;
                    break;
                case Post.PostType.Master:
                    guildPost = GuildPost.Master;
                    break;
                case Post.PostType.SubMaster:
                    guildPost = GuildPost.SubMaster;
                    break;
            }
            return new Domains.Guild.GuildMembers.GuildMember(guildMemberId, gameUser, guildPost);
        }
    }
}
