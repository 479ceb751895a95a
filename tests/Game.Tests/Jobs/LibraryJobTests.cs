using System.Linq;
using Program.Scripts.Components.Library.Character;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The character library as its list page reads it: each group the user ever had a unit of.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class LibraryJobTests
    {
        private readonly ServerSession _session;

        public LibraryJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void AnAcquiredCharacterIsListed()
        {
            // A unit given to the user as a gacha or a present would.
            var unit = _session.Store.AddUnit(_session.User, 105);

            var library = ServerSession.Await(CharacterLibraryComponent.GetInstance().GetList());

            var group = library.Single(g => g.CharacterAcquisitions.Any(a => a.Character.ID.Value == unit.CharacterId));
            Assert.True(group.IsAlreadyAcquired());
            Assert.Equal(_session.Store.Master.Character(unit.CharacterId).GroupId, group.Group.GroupID.Value);
        }
    }
}
