/*
 * Declares the download page: it holds a DownloadPageCharacterViewModel for progress, starts work
 * through DownloadAssetBundle, returns an int progress count, and receives one of three outcome
 * calls: error, completed or no download needed.
 */
using UI.Scripts.PageViewModels.Popup.SubPage;

namespace UI.Scripts.Interfaces.Download
{
    public interface IDownloadViewModel
    {
        /// 外部キャラリソースのデータ。進捗状況反映時に使用する
        DownloadPageCharacterViewModel DownloadPageCharacterViewModel { get; }
        /// 設定Buttonを押した時の動作
        void OnClickOptionButton();      
        /// ダウンロードが正常終了しなかった際に更新するViewModel
        void ErrorDownload();
        /// ダウンロードが正常終了した際に更新するViewModel
        void CompletedDownload();
        /// ダウンロードの必要がなかった際に更新するViewModel
        void NoNeedToDownload();
        /// DownloadAssetBundle処理の起動
        void DownloadAssetBundle();
        // ダウンロードする進捗状況の数
        int DownloadAssetBundleProgressCount();
    }
}
