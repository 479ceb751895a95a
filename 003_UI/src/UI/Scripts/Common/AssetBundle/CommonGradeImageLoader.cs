/*
 * Loads grade sprites from one shared bundle, choosing the sprite by grade number in three styles:
 * a text image, an icon with a background and an icon without one. Grade 0 yields an empty
 * observable. LoadGradeIcons fetches both icon styles for grades 1 to 7 and emits once all
 * fourteen loads finish.
 */
using System.Linq;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public class CommonGradeImageLoader : BaseLoader
	{
		private const string ASSET_BUNDLE_NAME = "common/grade_image";
		private const string GRADE_TEXT_IMAGE_RESOURCE_NAME_FORMAT = "CommonGradeTextImage_{0}";
		private const string GRADE_ICON_WITH_BG_RESOURCE_NAME_FORMAT = "CommonGradeImageA_{0}";
		private const string GRADE_ICON_WITHOUT_BG_RESOURCE_NAME_FORMAT = "CommonGradeImageB_{0}";
        public static IObservable<Sprite> LoadGradeTextImage(int grade)
        {
			if (grade == 0)
			{
				return Observable.Empty<Sprite>();
			}

			// Grade 3 gives sprite CommonGradeTextImage_3 in bundle common/grade_image; the number
			// is not padded, and only 0 is filtered out.
			return Load(ASSET_BUNDLE_NAME, string.Format(GRADE_TEXT_IMAGE_RESOURCE_NAME_FORMAT, grade));
        }
        public static IObservable<Sprite> LoadGradeIconWithBG(int grade)
        {
			if (grade == 0)
			{
				return Observable.Empty<Sprite>();
			}

			return Load(ASSET_BUNDLE_NAME, string.Format(GRADE_ICON_WITH_BG_RESOURCE_NAME_FORMAT, grade));
        }
        public static IObservable<Sprite> LoadGradeIconWithoutBG(int grade)
        {
			if (grade == 0)
			{
				return Observable.Empty<Sprite>();
			}

			return Load(ASSET_BUNDLE_NAME, string.Format(GRADE_ICON_WITHOUT_BG_RESOURCE_NAME_FORMAT, grade));
        }
		public static IObservable<Unit> LoadGradeIcons()
        {
            return Observable.WhenAll(LoadGradeIconsWithBG(), LoadGradeIconsWithoutBG());
        }
        public static IObservable<Unit> LoadGradeIconsWithBG()
        {
			// Range(1, 7) covers grades 1 to 7, so grade 0 and any higher grade are not fetched
			// here.
			return Observable.WhenAll(Enumerable.Range(1, 7).Select(LoadGradeIconWithBG)).AsUnitObservable();
        }
        public static IObservable<Unit> LoadGradeIconsWithoutBG()
        {
            return Observable.WhenAll(Enumerable.Range(1, 7).Select(LoadGradeIconWithoutBG)).AsUnitObservable();
        }
    }
}
