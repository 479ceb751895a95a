/*
 * Fills the download page with a list of characters, each shown by a resource ID plus a name and
 * flavor text. LoadAsync raises the shared loading flag and makes sure the asset bundle manager is
 * initialized. It then reads the character settings from an asset bundle. If that read reports an
 * error, it logs the error and falls back to a fixed set of three entries. BindLoadedModels must
 * run after LoadAsync, because it turns whatever list is held at that point into character models
 * and binds them to the page's DownloadView.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Domains.Title;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.PageViewModels.Top;
using UI.Scripts.Settings.Download;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Top
{
    public class DownloadTransition : PageTransition
    {
        /// <summary>
        /// The bundle name and the asset name inside it are passed together to the single load call
        /// in LoadAsync.
        /// </summary>
        const string ASSET_BUNDLE_NAME = "download/titleresdownload";
        const string DOWNLOAD_CARACTER_SETTING_NAME = "TitleResDownloadCharacterSetting";
        
        /// <summary>
        /// Filled by LoadAsync, either from the bundle or from SetDefaultCharaSetting, and read
        /// once by BindLoadedModels.
        /// </summary>
        private List<CharacterInfoSetting> _characterInfoSettings;
        
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            yield return AssetBundleManager.InitializeIfNeeded(DomainResolver.AssetBundleUrl);

            // The list is cleared before each load, so a list from an earlier run is never bound
            // again. If neither callback runs, it stays null and an empty character array is
            // bound.
            _characterInfoSettings = null;
            
            yield return AssetBundleManager
                .OnLoadAssetWithError<TitleResDownloadCharacterSetting>(ASSET_BUNDLE_NAME, DOWNLOAD_CARACTER_SETTING_NAME)
                .StartAsCoroutine(x =>
                {
                    // On success the setting's characters are copied into a new list, in the order
                    // the asset holds them.
                    _characterInfoSettings = x.CharacterInfoSettings.ToList();
                },
                ex =>
                {
                    // On failure the page does not stay empty: the exception is logged and the
                    // three built-in characters are used instead.
                    Debug.LogException(ex);
                    SetDefaultCharaSetting();
                });
            
            _loading.Value = false;
        }

        /// <summary>
        /// Replaces the whole list with three fixed entries, in this order. Each entry also carries
        /// voice fields, but BindLoadedModels does not read them.
        /// </summary>
        void SetDefaultCharaSetting()
        {
            var characterInfo0 = new CharacterInfoSetting()
            {
                CharacterName = "アセリア",
                CharacterResourceID = "Ch0029",
                CharacterVoiceAssetBundleName = "outgame/voice/",
                CharacterVoiceID = "0050",
                CharacterVoiceSerialNumber = "01",
                FlavorText = @"バウム王国守護騎士団の団長を務める、気高き女性。
位の高い貴族であり、
守護騎士団の頂点に立つと同時に
王家の相談役である四賢人の一人としても活躍する。
王都を守護する者、
ひいては国を守る者として責任感が強く、
現状に満足せず常に理想を追い求めるその姿は
団員たちだけではなく多くの民を勇気付けるという。",
            };
            
            var characterInfo1 = new CharacterInfoSetting()
            {
                CharacterName = "メーヴィス",
                CharacterResourceID = "Ch0031",
                CharacterVoiceAssetBundleName = "ingame/voice/",
                CharacterVoiceID = "0001",
                CharacterVoiceSerialNumber = "01",
                FlavorText = @"アステル連邦保安省長官。
かつて連邦軍に所属していた経歴を持つ。
その迅速で容赦のない作戦遂行能力と
強力なレリックから、敵軍を震撼させていた。
当時はエリート軍人として国のために尽くしていた
彼女であったが、戦いによる不幸の連鎖を悲観し、
現在は進んで後衛にまわり国家の防衛に尽くす。
身勝手で大規模な争いから人を守るという
メーヴィスの思想は、彼女が見てきた凄惨な
現実を変えたいという願いに裏打ちされているのだ。",
            };
            
            var characterInfo2 = new CharacterInfoSetting()
            {
                CharacterName = "リュイン",
                CharacterResourceID = "Ch0001",
                CharacterVoiceAssetBundleName = "outgame/voice/",
                CharacterVoiceID = "0031",
                CharacterVoiceSerialNumber = "01",
                FlavorText = @"虹の調査団設立メンバーの一人で、
一流の冒険家を志す少女。
高名な冒険家ロベール・ドラサールを父に持ち、
彼が挑み消息を絶ったという天の柱を目指すため、
主人公と共に旅に出る。心優しく知識が豊富。
だがその穏やかな印象からは想像できないほど、
胸に秘めた思いは熱い。
主人公とは血のつながりはないものの、幼い頃から
家族として一緒に育った仲。
だがそれ故のジレンマも……？",
            };

            _characterInfoSettings = new List<CharacterInfoSetting>()
            {
                characterInfo0,
                characterInfo1,
                characterInfo2
            };
        }

        /// <summary>
        /// Each setting becomes one model: its resource ID plus a description made from its name
        /// and flavor text. A null list yields a page bound to an empty array.
        /// </summary>
        public override void BindLoadedModels()
        {
            var list = new List<DownloadPageCharacterModel>();
            
            if (_characterInfoSettings != null)
            {
                foreach (var setting in _characterInfoSettings)
                {
                    var description = new DownloadPageCharacterDescription(setting.CharacterName, setting.FlavorText);
                    var characterModel = new DownloadPageCharacterModel(setting.CharacterResourceID, description);
                    list.Add(characterModel);
                }
            }

            // The page instance must carry a DownloadView component. Its game object is also
            // handed to the view model.
            var pageView = PageInstance.gameObject.GetComponent<DownloadView>();
            var characterViewModel = new DownloadPageCharacterViewModel(list.ToArray());
            var viewModel = new TitleResDownloadViewModel(pageView.gameObject, characterViewModel);
            pageView.Bind(viewModel);
        }
    }
}
