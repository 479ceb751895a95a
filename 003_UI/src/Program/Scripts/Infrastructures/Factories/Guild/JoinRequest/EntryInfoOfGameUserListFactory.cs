/*
 * Turns the list of users with join requests into domain entries. Each request's own ID is paired
 * with a domain user built by GameUserFactory, and the server's order is kept.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using System.Linq;

namespace Program.Scripts.Infrastructures.Factories.Guild.JoinRequest
{
    public static class EntryInfoOfGameUserListFactory
    {
        public static List<EntryInfoOfGameUser> Make(EntryGameUserList dto)
        {
            var entryGameUser = dto.entryGameUser;

            return entryGameUser.Select(MakeEntryInfoOfGameUser).ToList();
        }
        
        private static EntryInfoOfGameUser MakeEntryInfoOfGameUser(EntryGameUser entryGameUser)
        {
            // This is the entry record's ID, not the user's, and it identifies the request itself.
            var entryId = entryGameUser.ID;
            var gameUser = entryGameUser.gameUser;
            var gameUserModel = Program.Scripts.Infrastructures.Factories.GameUser.GameUserFactory.Make(gameUser);
            var entryInfoOfGameUser = new EntryInfoOfGameUser(entryId, gameUserModel);
            
            return entryInfoOfGameUser;
        }
    }
}
