/*
 * Maps a guild-update response onto the domain result. The guild is rebuilt through GuildFactory
 * on both paths, and an Error is attached only when the response carries one.
 */
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.Guild;

namespace Program.Scripts.Infrastructures.Factories.Guild
{
    public static class UpdateGuildFactory
    {
        public static UpdateGuildResult Make(App.Models.UpdateGuildResult dto)
        {
            var isSuccess = dto.isSuccess;
            // This runs before the error check; a null guild in the response becomes the shared
            // NotJoinGuild.
            var guild = GuildFactory.Make(dto.guild);

            if (dto.error is null)
                return new UpdateGuildResult(guild, isSuccess);
        
            var error = dto.error;
            var id = error.id;
            var code = error.code;
            var message = error.message;
            var errorDomain = new Error(code, message, id);
            
            return new UpdateGuildResult(guild, isSuccess, errorDomain);
        }
    }
}
