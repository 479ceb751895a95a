/*
 * Holds the character model array given at construction and returns that same array to the view,
 * which reads it once when it builds its picker nodes.
 */
using Program.Scripts.Domains.Title;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    /// <summary>
    /// ダウンロードページ表示におけるキャラクタの、ビューモデル。
    /// </summary>
    public class DownloadPageCharacterViewModel
    {
        private readonly DownloadPageCharacterModel[] _downloadPageCharacterModels;

        public DownloadPageCharacterViewModel(DownloadPageCharacterModel[] downloadPageCharacterModels)
        {
            _downloadPageCharacterModels = downloadPageCharacterModels;
        }

        /// <summary>
        /// Returns null when constructed with null; the view then builds no nodes.
        /// </summary>
        public DownloadPageCharacterModel[] GetCharacters()
        {
            return _downloadPageCharacterModels;
        }
    }
}
