/*
 * Immutable record of one friend: friend ID, the friend's game user, greeting parameter, and guild
 * name and ID, all set once in the constructor.
 */
using Program.Scripts.Domains.Friend.Greeting;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild;

namespace Program.Scripts.Domains.Friend
{
    public class Friend
    {
        public Friend(ID id, Program.Scripts.Domains.Guild.ID guildID, GameUser.GameUser gameUser, GreetingParameter greetingParameter, string guildName)
        {
            ID = id;
            GameUser = gameUser;
            GreetingParameter = greetingParameter;
            GuildName = guildName;
            GuildID = guildID;
        }

        public ID ID { get; private set; }

        public GameUser.GameUser GameUser { get; private set; }

        public string GuildName { get; private set; }

        /// <summary>
        /// Typed as the Guild namespace's ID, distinct from the ID type of the ID property.
        /// </summary>
        public Program.Scripts.Domains.Guild.ID GuildID { get; private set; }

        public GreetingParameter GreetingParameter { get; private set; }
    }
}
