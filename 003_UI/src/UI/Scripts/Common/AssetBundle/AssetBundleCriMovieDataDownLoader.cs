/*
 * Loads every asset bundle whose name starts with "movie/" as a TextAsset and writes its bytes to
 * a .usm file in the temporary cache folder. DownloadAssetBundle resets the static counters and
 * counts the bundles, each write then raises the written count, and WritedRate reports the
 * fraction from those same counters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AssetBundles;
using AssetBundles.AssetBundleEntities;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// ムービーを再生前にダウンロードするために
    /// アセットバンドルから、再生に必要な動画アセットをダウンロードしてキャッシュファイルに保存する
    /// </summary>
    public static class AssetBundleCriMovieDataDownLoader
    {
        private static int _writeFileCount = 0;
        private static int _writeFileMax = 0;

        /// <summary>
        /// アセットバンドルからダウンロードしてキャッシュファイルに保存する
        /// </summary>
        public static IObservable<Unit> DownloadAssetBundle()
        {
            string[] assetAllNames = AssetBundleManager.ManifestAllAssetBundles;
            // Reset on every call; _writeFileMax is final before any write is counted, because the
            // Do callbacks run only after the caller subscribes.
            _writeFileMax = 0;
            _writeFileCount = 0;

            var movieObservables = new List<IObservable<Unit>>();
            foreach (string assetName in assetAllNames)
            {
                if (assetName.IndexOf("movie/") == 0)
                {
                    _writeFileMax++;
                    // Example: bundle "movie/abc" loads the asset "abc", which is saved as
                    // "abc.usm".
                    string assetname = assetName.Substring("movie/".Length, assetName.Length - "movie/".Length);
                    var observable = AssetBundleManager.OnLoadAsset<TextAsset>(assetName, assetname)
                        .Do(textdata =>
                        {
                            FileWrite(assetname, textdata.bytes);

                            // Counted after the write, so a write that throws is not counted.
                            _writeFileCount++;
                        });
                    movieObservables.Add(observable.AsUnitObservable());
                }
            }

            // Completes after every movie load has finished; each file is written as its asset
            // arrives.
            return Observable.WhenAll(movieObservables);
        }

        private static void FileWrite(string filename, byte[] binarydata)
        {
            string fileFullPath = Application.temporaryCachePath + "/" + filename + ".usm";

            // An existing file with the same name is overwritten.
            File.WriteAllBytes(fileFullPath, binarydata);
        }

        /// <summary>
        /// 書き込んだファイルの進捗率を表示
        /// </summary>
        public static float WritedRate()
        {
            if (_writeFileMax == 0)
            {
                // Avoids dividing by zero before the first call or when no movie bundle exists.
                // Example: 3 of 4 files written gives 0.75.
                return 0.0f;
            }

            return (float)_writeFileCount / _writeFileMax;
        }
    }
}
