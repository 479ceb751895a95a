/*
 * Static helpers that turn a chapter, quest or resource id into an asset bundle path plus an asset
 * name, then request that Sprite through AssetBundleManager.OnLoadAsset. Every method that takes
 * an id returns Observable.Empty when the id is null or empty, so subscribers complete with no
 * Sprite and no load is requested. The three zoom-screen loaders choose the bundle folder from the
 * digits in their id. The others use fixed bundle paths: the chapter card and the main quest
 * chapter background share one bundle, and both SP quest type images share another.
 */
using System.Text.RegularExpressions;
using AssetBundles;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Common.AssetBundle
{
	public static class WorldMapImageLoader
	{
	    /// <summary>
	    /// {0} receives the integer parsed from the id's digits, so the folder name carries no
	    /// leading zeros: an id whose digits are "007" maps to folder 7.
	    /// </summary>
	    private const string QUEST_MAIN_ZOOM_BACKGROUND_IMAGE_PATH = "quest/backgroundimage/chapter/{0}";
	    private const string QUEST_MAIN_ZOOM_BACKGROUND_FILENAME_FORMAT = "WorldBackgroundZoomImage_{0}";
	    private const string QUEST_MAIN_ZOOM_BACKGROUND_SEA_FILENAME_FORMAT = "WorldBackgroundZoomImageSea_{0}";
	    private const string QUEST_MAIN_VIGNETTE_FILENAME_FORMAT = "VignetteImage_{0}";

	    private const string MAIN_QUEST_CHAPTER_CARD_ASSETBUNDLE_PATH = "quest/mainquest_chapter_background_image";
	    private const string MAIN_QUEST_CHAPTER_CARD_FILE_NAME = "ChapterCardBase_{0}";
	    private const string MAIN_QUEST_CHAPTER_BACKGROUND_FILENAME_FORMAT = "ChapterBackground_{0}";

	    private const string SP_QUEST_BACKGROUND_IMAGE_PATH = "quest/spquest_background";

	    private const string SP_QUEST_BACKGROUND_IMAGE_FILENAME = "Quest_SpQuestBackground";

	    private const string SP_QUEST_PAGE_IMAGE_PATH = "quest/spquest_pageimage";
	    private const string SP_QUEST_TYPE_CARD_BASE_FILENAME_FORMAT = "SpecialQuestTypeCardBase_{0}";
	    private const string SP_QUEST_QUEST_BACKGROUND_FORMAT = "SpQuestTypeBackground_{0}";

	    // チャプターカード(カードのみ）
	    public static IObservable<Sprite> LoadChapterCardImage(string chapterId)
	    {
	        if (chapterId.IsNullOrEmpty())
	        {
	            return Observable.Empty<Sprite>();
	        }

	        // The asset name is the raw chapter id inserted into the card name format, and the
	        // bundle path is fixed.
	        return AssetBundleManager.OnLoadAsset<Sprite>(MAIN_QUEST_CHAPTER_CARD_ASSETBUNDLE_PATH, string.Format(MAIN_QUEST_CHAPTER_CARD_FILE_NAME, chapterId));
	    }

	    //ズーム画面用背景画像取得
	    //ズーム画像は今後拡張される可能性があるのでフォルダ名が0固定にしていない
	    public static IObservable<Sprite> LoadChapterBackgroundImage(string resourceId)
	    {
	        if (resourceId.IsNullOrEmpty())
	        {
	            return Observable.Empty<Sprite>();
	        }
	        
	        // Every non-digit is stripped and the rest is parsed, e.g. "C12b" gives "12", bundle
	        // quest/backgroundimage/chapter/12 and asset WorldBackgroundZoomImage_C12b. An id with
	        // no digits leaves an empty string, and int.Parse then throws FormatException before
	        // any observable exists. A digit run beyond int range throws OverflowException.
	        Regex regex = new Regex("[^0-9]");
	        string numberOnly = regex.Replace(resourceId, string.Empty);

	        return AssetBundleManager.OnLoadAsset<Sprite>(string.Format(QUEST_MAIN_ZOOM_BACKGROUND_IMAGE_PATH, int.Parse(numberOnly)), 
	            string.Format(QUEST_MAIN_ZOOM_BACKGROUND_FILENAME_FORMAT, resourceId));
	    }

	    //ズーム画面用海岸線画像取得
	    public static IObservable<Sprite> LoadChapterBackgroundSeaImage(string chapterId)
	    {
	        if (chapterId.IsNullOrEmpty())
	        {
	            return Observable.Empty<Sprite>();
	        }

	        Regex regex = new Regex("[^0-9]");
	        // Same digit extraction as the background loader, so the sea image for an id lands in
	        // the same chapter folder as its zoom background.
	        string numberOnly = regex.Replace(chapterId, string.Empty);

	        return AssetBundleManager.OnLoadAsset<Sprite>(string.Format(QUEST_MAIN_ZOOM_BACKGROUND_IMAGE_PATH, int.Parse(numberOnly)),
	            string.Format(QUEST_MAIN_ZOOM_BACKGROUND_SEA_FILENAME_FORMAT, chapterId));
	    }

	    //ズーム画面用vignette画像取得
	    public static IObservable<Sprite> LoadChapterVignetteImage(string resourceId)
	    {
	        if (resourceId.IsNullOrEmpty())
	        {
	            return Observable.Empty<Sprite>();
	        }

	        Regex regex = new Regex("[^0-9]");
	        // Same digit extraction again, so the vignette shares the chapter folder with the
	        // background and sea images.
	        string numberOnly = regex.Replace(resourceId, string.Empty);

	        return AssetBundleManager.OnLoadAsset<Sprite>(string.Format(QUEST_MAIN_ZOOM_BACKGROUND_IMAGE_PATH, int.Parse(numberOnly)), 
	            string.Format(QUEST_MAIN_VIGNETTE_FILENAME_FORMAT, resourceId));
	    }

	    public static IObservable<Sprite> LoadMainQuestChapterBackgroundImage(string resourceId)
	    {
	        if (resourceId.IsNullOrEmpty())
	        {
	            return Observable.Empty<Sprite>();
	        }
	        // Unlike the zoom loaders, this uses the fixed chapter card bundle and inserts the id
	        // unchanged into the asset name.
	        return AssetBundleManager.OnLoadAsset<Sprite>(MAIN_QUEST_CHAPTER_CARD_ASSETBUNDLE_PATH, 
	            string.Format(MAIN_QUEST_CHAPTER_BACKGROUND_FILENAME_FORMAT, resourceId));
	    }

	    public static IObservable<Sprite> LoadSPQuestChapterBackgroundImage(string resourceId)
	    {
	        if (resourceId.IsNullOrEmpty())
	        {
	            return Observable.Empty<Sprite>();
	        }
	        // This and the next method read from the same SP quest page bundle and differ only in
	        // the asset name format.
	        return AssetBundleManager.OnLoadAsset<Sprite>(SP_QUEST_PAGE_IMAGE_PATH,
	            string.Format(SP_QUEST_TYPE_CARD_BASE_FILENAME_FORMAT, resourceId));
	    }

	    public static IObservable<Sprite> LoadSPQuestQuestBackgroundImage(string resourceId)
	    {
	        if (resourceId.IsNullOrEmpty())
	        {
	            return Observable.Empty<Sprite>();
	        }
	        return AssetBundleManager.OnLoadAsset<Sprite>(SP_QUEST_PAGE_IMAGE_PATH,
	            string.Format(SP_QUEST_QUEST_BACKGROUND_FORMAT, resourceId));
	    }

	    public static IObservable<Sprite> LoadSPQuestBackgroundImage()
	    {
	        // Takes no id, so there is no empty check, and both the bundle path and the asset name
	        // are constants.
	        return AssetBundleManager.OnLoadAsset<Sprite>(SP_QUEST_BACKGROUND_IMAGE_PATH, SP_QUEST_BACKGROUND_IMAGE_FILENAME);
	    }
	}
}
