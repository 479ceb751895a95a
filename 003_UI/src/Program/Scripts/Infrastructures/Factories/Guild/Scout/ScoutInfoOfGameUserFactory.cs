/*
 * Turns the list of scouted users into domain scout entries. Each user is built by GameUserFactory
 * and wrapped as a scouting user, then paired with the scout record's ID in the server's order.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.Guild.GuildScout;
using UI.Scripts.UIEnum;
using System.Linq;

namespace Program.Scripts.Infrastructures.Factories.Guild.Scout
{
    public class ScoutInfoOfGameUserFactory
    {
        public static List<ScoutInfoOfGameUser> Make(ScoutedGameUserList dto)
        {
            var scoutedGameUser = dto.scoutedGameUser;
            
            return scoutedGameUser.Select(MakeScoutInfoOfGameUser).ToList();
        }
        
        private static ScoutInfoOfGameUser MakeScoutInfoOfGameUser(ScoutedGameUser scoutedGameUserModel)
        {
            // This is the scout record's ID, not the user's.
            var entryId = scoutedGameUserModel.ID;
            var gameUser = scoutedGameUserModel.gameUser;
            var gameUserModel = Factories.GameUser.GameUserFactory.Make(gameUser);
            // Every scouted user gets the General post here, whatever the server model holds.
            var scoutingUserModel = new ScoutingGameUser(gameUserModel, GuildPost.General);
            var scoutInfoOfGameUser = new ScoutInfoOfGameUser(entryId, scoutingUserModel);
            
            return scoutInfoOfGameUser;
        }
    }
}
