/*
 * Asset bundle test screen: once the bundle manager is initialized, buttons load every bundle
 * listed in the manifest, start the split downloader, or unload the loaded bundles. The load-all
 * button clears the cache and runs a coroutine that downloads each bundle, loads each of its
 * assets so failures are logged, and unloads it again.
 */
using AssetBundles;
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class LoadAllAssetBundles : MonoBehaviour
{
    [SerializeField]
    private Button _loadButtonForAllAB;

    [SerializeField]
    private Button _loadSpecification;

    [SerializeField]
    private Button _unloadAssetBundle;

    [SerializeField]
    private Button _clearCache;
    [SerializeField] 
    private Image _endImage;

    /// <summary>
    /// Buttons are wired only after initialization finishes, so earlier clicks have no handler.
    /// </summary>
    IEnumerator Start()
    {
        //アセットバンドルの初期化
        yield return AssetBundleManager.InitializeIfNeeded(Program.Scripts.Components.Communication.TellMeDomain.DomainResolver.AssetBundleUrl);

        CheckAllAssetBundles();

        CheckForAssetBundleBehavior();
    }

    /// <summary>
    /// AssetBundleのチェックボタン
    /// </summary>
    private void CheckAllAssetBundles()
    {
        //すべてのアセットバンドルを読み込みにかかる時間
        _loadButtonForAllAB.OnClickAsObservable(30).Subscribe(x => StartCoroutine(LoadAllAssetBundlesRoutine())).AddTo(this);
    }

    /// <summary>
    /// Downloads bundles one at a time in manifest order, yielding a frame at a time until the
    /// current download is done.
    /// </summary>
    private IEnumerator LoadAllAssetBundlesRoutine()
        {
            // Emptying the cache first makes each bundle come from the server rather than from a
            // cached copy.
            Caching.ClearCache();
            _endImage.gameObject.SetActive(false);
            var arr = AssetBundleManager.ManifestAllAssetBundles;
            foreach (var assetBundleName in arr)
            {
                //ダウンロード先URL
                var url = AssetBundleManager.BaseDownloadingURL + assetBundleName;

                //AssetBundleファイルをダウンロードしてくる(キャッシュのハッシュが有効であればPCにそれを使う)
                var www = WWW.LoadFromCacheOrDownload(url, 0);

                //ロード終了まで待つ
                while (!www.isDone)
                {
                    yield return null;
                }

                //ダウンロードしてきたAssetBundleを取得
                var assetBundle = www.assetBundle;

                // A failed download gives a null bundle, which is logged and skipped.
                if (assetBundle == null)
                {
                    Debug.LogError(assetBundleName + " can't download");
                    continue;
                }

                var AssetNames = assetBundle.GetAllAssetNames();

                foreach (var assetName in AssetNames)
                {
                    // Every asset is loaded one by one so that any asset that fails to load is
                    // reported together with its bundle name.
                    var loadasset = assetBundle.LoadAsset(assetName);

                    if (loadasset == null)
                    {
                        Debug.LogError(assetName + " " + "is not loaded ," + "this file inclune on " +
                                       assetBundleName);
                        continue;
                    }

                    Debug.Log("Loaded Asset : " + loadasset);
                }

                // Unload(true) also destroys the assets just loaded, freeing them before the next
                // bundle; the end image is switched on after each bundle, not once at the end.
                assetBundle.Unload(true);
                _endImage.gameObject.SetActive(true);
            }
        }

    /// <summary>
    /// AssetBundleの挙動を確認する
    /// </summary>
    private void CheckForAssetBundleBehavior()
    {
        _loadSpecification.OnClickAsObservable(30).Subscribe(_ =>
        {
            // Subscribe with no arguments only starts the download; no result is used here.
            AssetBundleSplitDownloader.DownloadBegin().Subscribe();
        }).AddTo(this);

        _unloadAssetBundle.OnClickAsObservable(30).Subscribe(_ => { AssetBundleManager.UnloadLoadedAssetBundles(); })
            .AddTo(this);
    }
}
