/*
 * Declares the episode-reading page, which also carries the category plate and main-currency
 * header members through its two base interfaces. It holds the character toggle and three card
 * lists (main, side, event), and observables for each kind of scene card and for three popup
 * events. The reward is an IRewardObtainViewModel, and toggle, release-OK and release-popup calls
 * drive the rest.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Episode
{
    public interface IEpisodeReadingViewModel: Common.ICategoryPlateViewModel, IHavePointHeaderMainCurrencyViewModel
    {
        ICharacterEpisodeToggleViewModel CharaEpisodeToggleList { get; }
        ISlideListEpisodeCardViewModel MainEpisodeCardList { get; }
        ISlideListEpisodeCardViewModel SideEpisodeCardList { get; }
        ISlideListEpisodeCardViewModel EventEpisodeCardList { get; }
        /// <summary>
        /// Only the event list has a presence flag; this interface declares none for the main and
        /// side lists.
        /// </summary>
        bool HasEventEpisordCard { get; }
        IObservable<IMainSceneCardViewModel> MainSceneCardList { get; }
        IObservable<ISideSceneCardViewModel> SideSceneCardList { get; }
        IObservable<IEventSceneCardViewModel> EventSceneCardList { get; }
        // キャラ回想のストーリー読了時
        IObservable<IEpisodeReadingViewModel> FinishedCharacterEpisodePopup { get; }
        // 本編のストーリー読了時
        IObservable<Unit> FinishedMainEpisodePopup { get; }
        // キャラ回想のストーリー解放通知
        IObservable<Unit> ReleaseCharacterEpisodePopup { get; }
        // キャラ回想のストーリーの解放 OKボタン
        void OnClickReleaseCharacterEpisodeButton();
        
        /// エピソード呼び出しを行うために算出したデータ
        IRewardObtainViewModel RewardObtainViewModel { get; }
        
        /// 最初に表示するエピソードの種別
        UIEnum.EpisodeType StartEpisodeType { get; }
        
        // トグル選択処理
        void OnClickToggle();

        /// キャラ回想ストーリー解放ポップアップ表示
        void OpenReleaseEpisodePopup();
    }
}
