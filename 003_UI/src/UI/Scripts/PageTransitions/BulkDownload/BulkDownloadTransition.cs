/*
 * Opens the bulk download page with a list of characters read from a settings asset in an asset
 * bundle. LoadAsync sets the loading flag while it fetches the asset. When the fetch fails it
 * keeps _characterInfoSettings null and does not throw. BindLoadedModels turns each setting into a
 * download-page character model with its resource ID, name and flavor text. It then wraps those
 * models in the character and bulk download view models for the page's DownloadView.
 */
using System.Collections;
using AssetBundles;
using UI.Scripts.PageViewModels.BulkDownload;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.PageViewModels.Top;
using UI.Scripts.Settings.Download;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.BulkDownload
{
    public class BulkDownloadTransition : PageTransition
    {
        const string ASSET_BUNDLE_NAME = "download/bulkdownload";
        const string DOWNLOAD_CARACTER_SETTING_NAME = "BulkDownloadCharacterSetting";
        CharacterInfoSetting[] _characterInfoSettings;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // Reset first so that a failed reload cannot reuse the settings from an earlier load.
            _characterInfoSettings = null;
            var operation = AssetBundleManager
                .OnLoadAssetWithError<BulkDownloadCharacterSetting>(ASSET_BUNDLE_NAME, DOWNLOAD_CARACTER_SETTING_NAME)
                .ToYieldInstruction(false);

            yield return operation;

            if (!operation.HasError)
            {
                _characterInfoSettings = operation.Result.CharacterInfoSettings;
            }


            yield return null;

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            Program.Scripts.Domains.Title.DownloadPageCharacterModel[] downloadPageCharacterModels = null;
            // After a failed load the array stays null, and the character view model receives null
            // instead of an empty array.
            if (_characterInfoSettings is not null)
            {
                downloadPageCharacterModels = new Program.Scripts.Domains.Title.DownloadPageCharacterModel[_characterInfoSettings.Length];
                // One model per setting, in the same order; for example, three settings give an
                // array of three models.
                for (int i = 0; i < _characterInfoSettings.Length; i++)
                {
                    downloadPageCharacterModels[i] = new Program.Scripts.Domains.Title.DownloadPageCharacterModel(
                        _characterInfoSettings[i].CharacterResourceID,
                        new Program.Scripts.Domains.Title.DownloadPageCharacterDescription(
                            _characterInfoSettings[i].CharacterName,
                            _characterInfoSettings[i].FlavorText)
                        );
                }
            }
            var downloadView = PageInstance.gameObject.GetComponent<DownloadView>();
            var downloadPageUserCharacterViewModel
                = new DownloadPageCharacterViewModel(downloadPageCharacterModels);
            var bulkDownloadViewModel
                = new BulkDownloadViewModel(downloadView.gameObject, downloadPageUserCharacterViewModel);
            downloadView.Bind(bulkDownloadViewModel);
        }
    }
}
