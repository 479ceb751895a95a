/*
 * Declares one character episode entry. Release and read state are boolean observables, while
 * names, story number, thumbnail ID, sub-currency reward text, count and icon ID, and the
 * CharacterEpisode and CharacterEpisodeRead records, are fixed values. Two click methods take
 * input, and two observables carry the popup and final-episode events outward.
 */
using UniRx;
using Program.Scripts.Domains.Episode.Character;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Episode
{
    public interface ICharacterEpisodeViewModel
    {
        /// 解放状況
        IObservable<bool> IsReleased { get; }
        /// 進化ステップグループ名
        string EvolutionGroupName { get; }
        /// ストーリー数
        int StoryNumber { get; }
        /// エピソード名（サブタイトル）
        string EpisodeName { get; }
        /// 読了状態
        IObservable<bool> IsAlreadyRead { get; }
        /// エピソードのサムネイル
        string EpisodeImageID { get; }
        /// エピソード再生イベント（基本遷移なのでどのView遷移するか分からないので、このクラスの最上位ViewからPresenter→Viewの順で動かす）
        // キャラ回想ページのイベント
        IObservable<UniRx.Unit> ShowCharacterPopupObservable { get; }
        // キャラ回想最終話読了時のポップアップ (View → OutputView → Presenter の順で動作)
        IObservable<ICharacterEpisodeViewModel> ShowEndEpisodeReadingObservable { get; }
        /// <summary>
        /// GameType is also declared on ICharacterEpisodeToggleViewModel and IIndexStoryViewModel.
        /// </summary>
        GameType GameType { get; }
        /// サブ通貨 取得可能テキスト
        string RewardText { get; }
        /// サブ通貨 取得数量
        int RewardCount { get; }
        /// サブ通貨 アイコン
        string CurrencyIconID { get; }
        
        /// ゲーム内に保持しているエピソード情報
        CharacterEpisode CharacterEpisode { get; }
        /// ゲームに記録されているエピソード閲覧情報
        CharacterEpisodeRead CharacterEpisodeRead { get; }
        
        // キャラ情報を出す
        void OnClickEventButton();
        // キャラクター回想閲覧
        void OnClickCharacterStoryRead();
    }
}
