/*
 * Everything the login bonus screen reads: the background, navigator, title logo and reward
 * entries, today's and the next reward notices, and the sound-effect and voice sets. It also holds
 * flags for sheet looping, completion and new-sheet changing. NextTransition is the one member
 * that acts; every other member is read-only.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.LoginBonus
{
    public interface ILoginBonusViewModel
    {
        string BackgroundImageResourceID { get; }
        ILoginBonusNaviCharaViewModel NaviCharaViewModel { get; }
        ILoginBonusTitleLogoViewModel TitleLogoViewModel { get; }
        List<ILoginBonusRewardViewModel> RewardViewModelList { get; }
        int TodayAcquiredRewardIndex { get; }
        bool IsSheetLoop { get; }
        ILoginBonusSESetViewModel SESetViewModel { get; }
        ILoginBonusVoiceSetViewModel VoiceSetViewModel { get; }
        /// <summary>
        /// Both notices use the base notice type, so reaching the character, equipment or item
        /// fields needs a cast to the matching derived notice interface.
        /// </summary>
        ILoginBonusRewardNoticeViewModel TodayRewardNoticeViewModel { get; }
        ILoginBonusRewardNoticeViewModel NextRewardNoticeViewModel { get; }
        bool IsCompleted { get; }
        bool IsNewSheetChanging { get; }
        void NextTransition();
        string VoiceSetID { get; }
    }
}
