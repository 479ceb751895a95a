/*
 * Edits the guild profile. It exposes the current name, message and introduction, and three
 * Initialize methods fill the option maps. OnClickDeterminationButton sends every new value in one
 * call, and the outcome comes back as a success stream or a typed failure stream.
 */
using UI.Scripts.SubPage.Guild;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildProfileEditViewModel
    {
        GuildPost GuildPost { get; }
        string GuildName { get; }
        string GuildMessage { get; }
        string GuildIntroduction { get; }        
        void InitializeAutoApprovalType(AutoApprovalMap autoApprovalMap);
        void InitializePlayStyleType(GuildPlayStyleMap guildPlayStyleMap);
        void InitializeActivyTimeType(ActivityTimeMap activityTimeMap);
        /// <summary>
        /// Every field goes in together, so a save always carries the full profile.
        /// </summary>
        void OnClickDeterminationButton(bool isAutoApproval,GuildPlayStyleFilterOption playStyle, ActivityTimeFilterOption activityTime,string newGuildName, string newGuildMessage, string newGuildIntroduction);
        /// <summary>
        /// Carries a GuildFailureUpdatePopupType so the view can pick which failure popup to show.
        /// </summary>
        IObservable<GuildFailureUpdatePopupType> ShowUpdateFailurePopup { get; }
        IObservable<Unit> ShowUpdateSuccessPopup { get; }
        /// <summary> 成功ポップアップ OKボタン押下 </summary>
        void OnClickOnSuccessPopup();
    }
}
