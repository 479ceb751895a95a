/*
 * Maps a scout-user response onto the domain result. The success flag, the same-guild flag, the
 * guild name and the icon resource id are copied on both paths, and an Error is added only when
 * the response carries one.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild.GuildScout;

namespace Program.Scripts.Infrastructures.Factories.Guild.Scout
{
    public class ScoutGameUserResultFactory
    {
        public static ScoutGameUserResult Make(App.Models.ScoutGameUserResult dto)
        {
            var isSuccess = dto.isSuccess;
            var isInSameGuild = dto.isInSameGuild;
            var guildName = dto.guildName;
            var guildIconResourceId = dto.guildIconResourceId;
            
            if (dto.error is null)
                return new ScoutGameUserResult(isSuccess, isInSameGuild, guildName, guildIconResourceId);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            var errorDomain = new Error(code, message, id);
            
            // With an error, the error goes second, ahead of the three guild fields.
            return new ScoutGameUserResult(isSuccess, errorDomain, isInSameGuild, guildName, guildIconResourceId);
        }
    }
}
