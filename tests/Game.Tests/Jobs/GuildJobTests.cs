using Program.Scripts.Components.Communication;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Components.Guild.Search;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Domains.Guild.GuildSearch;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// Guilds as the guild pages use them: one founded (GuildCreateViewModel) and found by its name
    /// (GuildSearchViewModel), and a player scouted from it who finds the scout in their own list.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class GuildJobTests
    {
        private const string GUILD_NAME = "Job Test Guild";

        private readonly ServerSession _session;

        public GuildJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void AFoundedGuildIsFoundByItsName()
        {
            var guild = OwnGuild();

            var found = ServerSession.Await(GuildSearchComponent.Instance.Search(new GuildSearchCriteria("Job Test")));
            var listed = Assert.Single(found, g => g.GuildID == guild.ID);
            Assert.Equal(GUILD_NAME, listed.Name);
            Assert.Equal(_session.User.Name, listed.MasterName);
            // A member founds no second guild.
            Assert.Equal(CreateGuildResultType.AlreadyBelongs, ServerSession.Await(GuildComponent.Instance.CreateGuild("Second Guild")).Type);
        }

        [Fact]
        public void AScoutedPlayerFindsTheScoutInTheirList()
        {
            var guild = OwnGuild();
            var player = _session.Store.Register("Scouted", "other-password", null);

            Assert.Equal(ScoutGameUserResultType.Success, ServerSession.Await(GuildScoutComponent.Instance.Scount(guild.ID, player.Id)).Type);

            // What the scouted player's guild page lists, signed in as them.
            ApiClient.SetAccessTokenToHeader(_session.Store.IssueToken(player));
            try
            {
                var scouts = ServerSession.Await(GuildScoutForGameUserComponent.Instance.GetScoutList());
                Assert.Equal(GUILD_NAME, Assert.Single(scouts, s => s.GuildID == guild.ID).Name);
            }
            finally
            {
                ApiClient.SetAccessTokenToHeader(_session.Store.IssueToken(_session.User));
            }
        }

        /// <summary>
        /// The session user's guild, founded through the client the first time it is needed.
        /// </summary>
        private IGuild OwnGuild()
        {
            if (_session.User.GuildId == 0)
            {
                Assert.Equal(CreateGuildResultType.Success, ServerSession.Await(GuildComponent.Instance.CreateGuild(GUILD_NAME)).Type);
            }
            return ServerSession.Await(GuildComponent.Instance.GetCurrentGuild());
        }
    }
}
