/*
 * Declares one scene card, the element type that the main, side and event scene card lists hold.
 * It exposes state flags, EpisodeType, chapter and story counts, texts, two side-scene image IDs
 * and a reward text, count and icon. Those IDs are ints here, though ICharacterEpisodeViewModel
 * uses a string CurrencyIconID. Inputs arrive through OnClickEventButton and three per-kind read
 * methods, and outputs leave through three per-kind popup observables and an EpisodeInfomation
 * reading observable.
 */
using UniRx;
using Program.Scripts.Domains.Episode;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Episode
{
    public interface ISceneCardViewModel
    {
        bool IsReleased { get; }
        EpisodeType EpisodeType { get; }
        bool IsAlreadyRead { get; }
        bool IsAcquired { get; }
        int MainChapterCount { get; }
        string ParagraphNumberText { get; }
        int StoryCount { get; }
        string EpisodeText { get; }
        string SectionTitle { get; }
        int SideSceneImageResourceID1 { get; }
        int SideSceneImageResourceID2 { get; }
        string RewardText { get; }
        int RewardCount { get; }
        int CurrencyIconID { get; }
        string EventNameText { get; }
        
        // 本編エピソード再生のクリック
        void OnClickEventButton();
        IObservable<Unit> ShowMainPopupObservable { get; }
        IObservable<Unit> ShowSidePopupObservable { get; }
        IObservable<Unit> ShowEventPopupObservable { get; }
        IObservable<EpisodeInfomation> ShowReadingEpisodePopupObservable { get; }
        // 本編ストーリーの閲覧
        void OnClickMainStoryRead();
        // わき道ストーリーの閲覧
        void OnClickSideStoryRead();
        // イベントストーリーの閲覧
        void OnClickEventStoryRead();
    }
}
