using Program.Scripts.Components.Tutorial;
using Tutorial;
using UnityEngine;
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

        [Fact]
        public void HighlightedChildGoesBackToItsOwnPlace()
        {
            // The named object is its parent's second child, the highlighted child its first.
            var parent = new GameObject("HighlightParent").transform;
            new GameObject("Before").transform.SetParent(parent);
            var named = new GameObject("HighlightNamed").transform;
            named.SetParent(parent);
            var child = new GameObject("Child").transform;
            child.SetParent(named);
            new GameObject("Sibling").transform.SetParent(named);
            new GameObject("TouchShieldCanvas");
            var view = new GameObject("Tutorial").AddComponent<HighlightView>();

            view.Bind(new HighlightViewModel("HighlightNamed", "Child", 0));
            view.Restore();

            Assert.Equal(0, child.GetSiblingIndex());
        }
    }
}
