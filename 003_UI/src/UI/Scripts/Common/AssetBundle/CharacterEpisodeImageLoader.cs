/*
 * Loads character episode sprites through the inherited Load, naming the bundle after the
 * character resource id and the sprite after that id plus an image number.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public class CharacterEpisodeImageLoader : BaseLoader
    {
        public const int STORY_TYPE_STORY_1 = 1;
        public const int STORY_TYPE_STORY_2 = 2;
        public const int STORY_TYPE_SECRET = 3;

        private const string ASSET_BUNDLE_G_NAME_FORMAT = "episode/episode_chara_{0}";
        private const string RESOURCE_NAME_FORMAT = "EpisodeCharacterImage_{0}_{1:D1}";

        public static IObservable<Sprite> Load(string resourceID1, int resourceID2)
        {
            // For example, id 0012 with number 2 gives bundle episode/episode_chara_0012 and
            // sprite EpisodeCharacterImage_0012_2.
            return Load(string.Format(ASSET_BUNDLE_G_NAME_FORMAT, resourceID1), string.Format(RESOURCE_NAME_FORMAT, resourceID1, resourceID2));
        }
        public static IObservable<Unit> Load(IEnumerable<string> resourceIDs)
        {
            // Each distinct id is requested with image numbers 1 and 2, so three ids start six
            // loads, and WhenAll waits for all of them.
            var loadTask =
                new[]
            {
                resourceIDs.Distinct().Select((string resID) => { return Load(resID, 1); }),
                resourceIDs.Distinct().Select((string resID) => { return Load(resID, 2); })
                }.SelectMany(x => x);

            return Observable.WhenAll(loadTask).AsUnitObservable();
        }
    }
}
