using Program.Scripts.Domains.Title;

namespace UI.Scripts.Interfaces.Download
{
    /// キャラ情報のViewModelのインターフェース
    public interface IDownloadCharaInfoViewModel
    {
        /// DownloadPageCharacterModel
        DownloadPageCharacterModel DownloadPageCharacterModel { get; }
    }
}
