namespace UI.Scripts.Interfaces.Download
{
    /// キャラのViewModelのインターフェース
    public interface IDownloadCharaViewModel
    {
        /// Title取得時に取得したダウンロードすべきキャラの一覧
        string CharacterResourseID { get; }
    }
}
