using UI.Scripts.PageTransitions;
using Xunit;

namespace Game.Tests.UI
{
    [Collection("engine loop")]
    public class LoadingShortTests
    {
        [Fact]
        public void HiddenLoadingLayerStaysUntilEnded()
        {
            // The adventure scenes hide the layer once their engine has loaded and end it with the episode.
            var layer = LoadingShortTransition.StartLoading(true);
            layer.GetComponent<LoadingShortView>().Hide();

            Assert.False(layer.activeSelf);
            Assert.True(LoadingShortTransition.IsLoading());

            LoadingShortTransition.EndLoading(layer);
            Assert.False(LoadingShortTransition.IsLoading());
        }
    }
}
