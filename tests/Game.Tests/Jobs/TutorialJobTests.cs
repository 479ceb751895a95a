using Program.Scripts.Components.Tutorial;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The tutorial's progress as its save points (Tutorial.SavePoint) send it and the title reads
    /// it to decide whether the tutorial runs.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class TutorialJobTests
    {
        [Fact]
        public void ProgressSavedIsReadBackUntilFinished()
        {
            var tutorial = ServerSession.Await(TutorialComponent.Instance.GetTutorial());
            // A new player starts the tutorial.
            Assert.True(tutorial.IsFirstAccess());

            tutorial.Progress = "gacha";
            ServerSession.Await(tutorial.Persist());
            Assert.Equal("gacha", ServerSession.Await(TutorialComponent.Instance.GetTutorial()).Progress);

            ServerSession.Await(tutorial.Finish());
            Assert.True(ServerSession.Await(TutorialComponent.Instance.GetTutorial()).IsFinished());
        }
    }
}
