using System.Linq;
using Adventure.Scripts;
using AssetBundles;
using Start;
using UI.Scripts.PageTransitions;
using UniRx;
using UnityEngine;
using Utage;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// An adventure scene started as the episode pages start it (AdvController.StartPlayMainScenario):
    /// the episode's scenario loaded, the adventure prefab booted at the episode's label and the
    /// start signalled once the engine has loaded.
    /// </summary>
    [Collection("engine loop")]
    public class AdventureJobTests
    {
        [Fact]
        public void AMainEpisodeStartsAtItsLabel()
        {
            EngineLoop.Reset();
            try
            {
                // The adventure prefab: Utage's engine and starter, and the boot where the controller finds it.
                var prefab = Resources.CreatePrefab("AdvPrefab");
                prefab.AddComponent<AdvEngine>();
                prefab.AddComponent<AdvEngineStarter>();
                SceneKit.Child(prefab, "Canvas-AdvUI/Boot").AddComponent<UtageUguiBoot>();
                var controller = new GameObject("AdvController").AddComponent<AdvController>();
                SceneKit.Set(controller, "_prefab", prefab);

                var started = false;
                controller.StartPlayMainScenario("m01", 3, false).Subscribe(_ => started = true);
                Assert.True(EngineLoop.RunUntil(() => started, 300), "the scene didn't start");

                Assert.Contains(AssetBundleManager.Requests, r => r.AssetBundleName == "adventure/scenario/episode_main_m01" && r.AssetName == "EpisodeMain_m01_3.scenarios");
                Assert.Equal("m01_S3", controller.StartScenarioLabel);
                var engine = Object.FindObjectsOfType<AdvEngine>().Single(e => e.gameObject.activeInHierarchy);
                Assert.True(engine.IsLoadEnd);
                // The loading layer stays up, hidden, until the episode ends.
                Assert.True(LoadingShortTransition.IsLoading());
            }
            finally
            {
                LoadingShortTransition.EndLoading(null);
                EngineLoop.Reset();
            }
        }
    }
}
