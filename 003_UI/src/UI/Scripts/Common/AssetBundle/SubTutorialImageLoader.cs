/*
 * Loads a sub-tutorial page image. The bundle name comes from SubTutorialTransition, and the asset
 * name comes from a format table for each page or from a default format. Any load exception is
 * caught and replaced by a single null sprite, so subscribers receive null instead of an error.
 */
using System;
using System.Collections.Generic;
using AssetBundles;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// サブチュートリアル用画像ローダー
    /// </summary>
    public class SubTutorialImageLoader
    {
        /// <summary>
        /// Pages listed here override the default asset name. Target X, ID 3 and page 1 give
        /// XHowToPlay_Lim0003_1.
        /// </summary>
        private static readonly Dictionary<SubTutorialPage, string> RESOURCE_NAME_FORMATS =
            new Dictionary<SubTutorialPage, string>
            {
                {SubTutorialPage.LimitedQuest, "{0}HowToPlay_Lim{1:D4}_{2:D1}"}
            }; 

        /// <summary>
        /// Target Abc, ID 3 and page 2 give SubTutorialImage_Abc_Tuto0003_2.
        /// </summary>
        private const string DEFAULT_RESOURCE_NAME_FORMAT = "SubTutorialImage_{0}_Tuto{1:D4}_{2:D1}";

        public static IObservable<Sprite> Load(SubTutorialPage page, int resourceID, int pageNumber)
        {
            // Catch turns any failure into Observable.Return(null), so subscribers must handle a
            // null sprite.
            return AssetBundleManager.OnLoadAssetWithError<Sprite>(
                    SubTutorialTransition.GetAssetBundleName(page, resourceID),
                    GetResourceName(page, resourceID, pageNumber)
                ).
                Catch(
                    (Exception _) => Observable.Return<Sprite>(null)
                );
        }

        private static string GetResourceName(SubTutorialPage page, int resourceID, int pageNumber)
        {
            var resourceTarget = SubTutorialTransition.GetResourceNameTarget(page);

            // ContainsKey guards the indexer, so pages that are not listed use the default format
            // instead of throwing.
            return RESOURCE_NAME_FORMATS.ContainsKey(page)
                ? string.Format(RESOURCE_NAME_FORMATS[page], resourceTarget, resourceID, pageNumber)
                : string.Format(DEFAULT_RESOURCE_NAME_FORMAT, resourceTarget, resourceID, pageNumber);
        }
    }
}
