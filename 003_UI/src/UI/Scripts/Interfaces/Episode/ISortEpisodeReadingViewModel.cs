/*
 * Exposes the selected EpisodeSortType and takes a new one through OnClickSortButton.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Episode
{
    public interface ISortEpisodeReadingViewModel
    {
        // 各ページソートタイプ
        EpisodeSortType SelectedEpisodeSortType { get; }
        //ソート
        void OnClickSortButton(EpisodeSortType type);
    }
}
