/*
 * Loads background music by building an asset bundle name and a setting asset name, fetching a
 * BgmLoopSetting through AssetBundleManager and wrapping it in BgmData. Title, loading and my-page
 * tracks use fixed names. Page tracks pad an integer id to four digits, and battle tracks reuse
 * the last four characters of the asset name. LoadBgmForFileName maps a clip name back to one of
 * these loaders. Every path ends in LoadBgmCore, which emits one BgmData and completes, or passes
 * on the load error.
 */
using AssetBundles;
using System;
using UI.Scripts.Bgm;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public class BgmSoundLoader
    {
        private const string TITLE_BGM_ASSETBUNDLE_NAME = "preinstall/bgm/bgm_title/0001";
        private const string TITLE_SETTING_NAME = "Bgm_Title_Setting_0001";
        private const string TITLE_BGM_NAME = "Bgm_Title_0001";
        private const string LOADING_BGM_ASSETBUNDLE_NAME = "preinstall/bgm/bgm_download/0001";
        private const string LOADING_SETTING_NAME = "Bgm_Download_Setting_0001";
        private const string LOADING_BGM_NAME = "Bgm_Download_0001";
        private const string MYPAGE_BGM_ASSETBUNDLE_NAME = "bgm/bgm_page/0001";
        private const string MYPAGE_SETTING_NAME = "Bgm_Main_Setting_0001";
        private const string MYPAGE_BGM_NAME = "Bgm_Main_0001";
        /// <summary>
        /// D4 pads the id to four digits, so LoadPage(12) uses bundle bgm/bgm_page/0012 and setting
        /// Bgm_Page_Setting_0012.
        /// </summary>
        private const string PAGE_BGM_ASSETBUNDLE_NAME = "bgm/bgm_page/{0:D4}";
        private const string PAGE_BGM_NAME = "Bgm_Page_{0:D4}";
        private const string PAGE_SETTING_NAME = "Bgm_Page_Setting_{0:D4}";
        private const string BATTLE_BGM_ASSETBUNDLE_NAME = "bgm/bgm_battle/{0:D4}";
        private const string BATTLE_BGM_NAME = "Bgm_Battle_Setting_{0:D4}";

        public static IObservable<BgmData> LoadTitle()
        {
            return LoadBgmCore(TITLE_BGM_ASSETBUNDLE_NAME, TITLE_SETTING_NAME, TITLE_BGM_NAME);
        }
        public static IObservable<BgmData> LoadLoding()
        {
            return LoadBgmCore(LOADING_BGM_ASSETBUNDLE_NAME, LOADING_SETTING_NAME, LOADING_BGM_NAME);
        }
        public static IObservable<BgmData> LoadMyPage()
        {
            return LoadBgmCore(MYPAGE_BGM_ASSETBUNDLE_NAME, MYPAGE_SETTING_NAME, MYPAGE_BGM_NAME);
        }
        
        public static IObservable<BgmData> LoadPage(int bgmID)
        {
            return LoadBgmCore(string.Format(PAGE_BGM_ASSETBUNDLE_NAME, bgmID),
							   string.Format(PAGE_SETTING_NAME, bgmID),
							   string.Format(PAGE_BGM_NAME, bgmID));
        }

        public static IObservable<BgmData> LoadBattleBGM(string assetName)
        {
            // The last four characters become the number, so Bgm_Battle_0003 gives bundle
            // bgm/bgm_battle/0003 and setting Bgm_Battle_Setting_0003. The argument is a string,
            // so D4 does not pad it, and a name shorter than four characters makes Substring
            // throw.
            string bundle = string.Format(BATTLE_BGM_ASSETBUNDLE_NAME, assetName.Substring(assetName.Length - 4, 4));
            string filename = string.Format(BATTLE_BGM_NAME, assetName.Substring(assetName.Length - 4, 4));

            return LoadBgmCore(bundle, filename, assetName);
        }


        private static IObservable<BgmData> LoadBgmCore(string assetname, string settingfilename, string clipfilename)
        {
            // The load starts on each subscription, and because Disposable.Empty is returned,
            // disposing that subscription does not stop the inner load.
            return Observable.Create<BgmData>(
                observer => {
                    AssetBundleManager.OnLoadAsset<BgmLoopSetting>(assetname, settingfilename).Subscribe(
                        setting => {
                            observer.OnNext(new BgmData(setting));
                            observer.OnCompleted();
                        }, ex => observer.OnError(ex));

                    return Disposable.Empty;
                });
        }
       

        public static IObservable<BgmData> LoadBgmForFileName(string filename)
		{
            if(filename == TITLE_BGM_NAME)
            {
                return LoadTitle();
            }
            else if(filename == LOADING_BGM_NAME)
            {
                return LoadLoding();
            }
            else if(filename == MYPAGE_BGM_NAME)
            {
                return LoadMyPage();
            }
            else if(filename.IndexOf("Bgm_Page_") >= 0)
            {
                // Bgm_Page_0005 parses to 5, which LoadPage pads back to 0005; a non-numeric tail
                // makes int.Parse throw.
                int bgmId = int.Parse(filename.Substring(filename.Length - 4, 4));
                return LoadPage(bgmId);
            }
            else if (filename.IndexOf("Bgm_Battle_") >= 0)
            {
                return LoadBattleBGM(filename);
            }
            // A name that matches no branch gets an observable that never emits, completes or
            // errors.
            return Observable.Create<BgmData>(
                observer => {
                    return Disposable.Empty;
                });
        }
    }
}
