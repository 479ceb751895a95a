/*
 * Declares the story index page: a GameType, three unread flags (normal, adult, side) and four
 * button handlers; the event button has no unread flag here.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Episode
{
    public interface IIndexStoryViewModel
    {
        GameType GameType { get; }
        bool HasUnreadNormalStory { get; }
        bool HasUnreadAdultStory { get; }
        bool HasUnreadSideStory { get; }
        
        // 本編ストーリーボタンを押した時
        void OnClickMainStoryButton();
        // キャラストーリーボタンを押した時
        void OnClickCharacterStoryButton();
        // わき道外伝(Side)ボタンを押した時
        void OnClickSideStoryButton();
        // イベントボタンを押した時
        void OnClickEventStoryButton();
    }
}
