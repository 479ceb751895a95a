/*
 * Declares the character-episode toggle. It holds the character thumbnail slide list, an
 * observable of ICharacterSceneCardViewModel, a sort type observable and an observable of this
 * interface type for the final-episode popup, and exposes GameType and the recorded
 * CharacterEpisodeRead. Sort, sort order, deselect and initialize arrive as calls.
 */
using UniRx;
using Program.Scripts.Domains.Episode.Character;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Episode
{
    public interface ICharacterEpisodeToggleViewModel
    {
        EpisodeKind EpisodeKind { get; }
        ISlideListCharaEpisodeViewModel CharaEpisodeList { get; }
        IObservable<ICharacterSceneCardViewModel> CharacterSceneCardList { get; }
        // キャラ回想最終話読了時のポップアップ (View → OutputView → Presenter の順で動作)
        IObservable<ICharacterEpisodeToggleViewModel> ShowEndEpisodeReadingPopupObservable { get; }
        GameType GameType { get; }

        /// ソートタイプ
        IObservable<EpisodeSortType> SortType { get; }
        /// ゲームに記録されたデータ
        CharacterEpisodeRead CharacterEpisodeRead { get; }

        // ソートボタンを押した時
        void OnClickSortButton(EpisodeSortType sortType);
        // 昇順、降順トグルを押したとき
        void OnClickSortOrderToggle(SortOrder sort);
        // キャラ情報を選択非選択する
        void Deselect();
        // 初期化
        void Initialized();
    }
}
