using Program.Scripts.Components.GameUser;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The user profile as UserNameChangeViewModel and the profile page use it.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class ProfileJobTests
    {
        [Fact]
        public void ARenameIsReadBackInTheProfile()
        {
            ServerSession.Await(GameUserComponent.Instance.SetUserName("Renamed"));

            // Where the profile page reads the name (UserProfileViewModel).
            var profile = ServerSession.Await(GameUserComponent.Instance.GetUserProfile());
            Assert.Equal("Renamed", profile.StandardUserData.UserBasicInformation.Name);
        }
    }
}
