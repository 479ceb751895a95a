/*
 * Backs the guild profile edit page: it reads the current guild and the viewer's own member
 * record, checks the toggles matching the guild's stored settings, and on confirmation writes the
 * edited fields onto the guild and sends it to GuildComponent.UpdateGuild. The outcome reaches the
 * view through two subjects, one carrying a failure popup type and one signalling success. Edits
 * are applied to the guild object before the server call, so each failure that happens after the
 * edits restores the values captured at the start of the call.
 */
using System;
using System.Linq;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildSearch;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Guild;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.SubPage.Guild;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.PageViewModels.Guild.ProfileEdit
{
    public class GuildProfileEditViewModel : IGuildProfileEditViewModel
    {
        /// <summary>
        /// Replaced by the server's guild after a successful update, so the getters below then show
        /// the saved values.
        /// </summary>
        private IGuild _guild = default!;

        private Program.Scripts.Domains.Guild.GuildMembers.GuildMember _guildMemberOfMyself;

        // ギルドプロフィール編集ページのギルド名は非表示であり、イベントは送られてこないので初期化しない。
        private readonly IReadOnlyReactiveProperty<string> _guildName = default!;

        /// <summary>
        /// Emits which failure popup to show, such as a duplicate name or a name warning after an
        /// inspection denial.
        /// </summary>
        private readonly Subject<GuildFailureUpdatePopupType> _showUpdateFailurePopup = new();
        private readonly Subject<Unit> _showUpdateSuccessPopup = new();
        public GuildProfileEditViewModel(IGuild guild, Program.Scripts.Domains.Guild.GuildMembers.GuildMember guildMemberOfMyself)
        {
            _guild = guild;
            _guildMemberOfMyself = guildMemberOfMyself;
        }

        public GuildPost GuildPost => _guildMemberOfMyself.Post;

        public string GuildName => _guild.Name;

        public string GuildMessage => _guild.Message;

        public string GuildIntroduction => _guild.Introduction;

        public IObservable<GuildFailureUpdatePopupType> ShowUpdateFailurePopup => _showUpdateFailurePopup;

        public IObservable<Unit> ShowUpdateSuccessPopup => _showUpdateSuccessPopup;

        public void OnClickOnSuccessPopup(){}

        /// <summary>
        /// Checks the toggle that matches the guild's current auto-approval setting. First throws
        /// if the map has no pair for that value, so the map must cover both ON and OFF.
        /// </summary>
        public void InitializeAutoApprovalType(AutoApprovalMap guildPlayStyleMap)
        {
            var toggle = guildPlayStyleMap.AutoApprovalPairs.First(x => x.Type == (_guild.IsAutoApprove ? AutoApprovalFilterOption.ON : AutoApprovalFilterOption.OFF))
                .Toggle;

            // Clearing the whole group first leaves exactly the matched toggle on; toggle.group
            // must be set or this line throws.
            toggle.group.SetAllTogglesOff();

            toggle.isOn = true;
        }

        public void InitializePlayStyleType(GuildPlayStyleMap guildPlayStyleMap)
        {
            // The guild's play style is cast to the filter enum, so the two enums must share
            // underlying values; First throws when no pair matches.
            var toggle = guildPlayStyleMap.GuildPlayStylePairs.First(x => x.Type.Equals((GuildPlayStyleFilterOption)_guild.PlayStyleType))
                .Toggle;

            toggle.group.SetAllTogglesOff();

            toggle.isOn = true;
        }

        public void InitializeActivyTimeType(ActivityTimeMap guildPlayStyleMap)
        {
            // Same pattern for activity time: the cast relies on matching enum values and First
            // throws without a matching pair.
            var toggle = guildPlayStyleMap.ActivityTimePairs.First(x => x.Type.Equals((ActivityTimeFilterOption)_guild.ActivityTimeType))
                .Toggle;

            toggle.group.SetAllTogglesOff();

            toggle.isOn = true;
        }

        public void OnClickDeterminationButton(bool isAutoApproval, GuildPlayStyleFilterOption playStyle, ActivityTimeFilterOption activityTime, string newGuildName, string newGuildMessage, string newGuildIntroduction)
        {
            SoundPlayer soundPlayer = SingletonMonoBehaviour<SoundPlayer>.Instance;

            // Values as stored before this edit, put back when the update does not succeed.
            var previousName = _guild.Name;
            var previousMessage = _guild.Message;
            var previousIntroduction = _guild.Introduction;
            var previousAutoApprove = _guild.IsAutoApprove;
            var previousPlayStyle = _guild.PlayStyleType;
            var previousActivityTime = _guild.ActivityTimeType;
            // The lambda restores through this local rather than through _guild, which the success
            // branch reassigns to the server's copy.
            var editedGuild = _guild;
            Action restoreEdits = () =>
            {
                editedGuild.ChangeName(previousName);
                editedGuild.ChangeMessage(previousMessage);
                editedGuild.ChangeIntroduction(previousIntroduction);
                editedGuild.ChangeAutoApprovalSetting(previousAutoApprove);
                editedGuild.ChangePlayStyle(previousPlayStyle);
                editedGuild.ChangeActivityTime(previousActivityTime);
            };

            // An empty field means keep the current value; a null string here would throw.
            if (newGuildName.Length > 0)
            {
                // Checked before any field is changed, so this early return needs no restore and
                // makes no server call. Example: current name "Alpha" and input "Alpha" show the
                // duplicate-name popup at once.
                if (_guild.Name == newGuildName)
                {
                    soundPlayer.PlayCommonSound(CommonSoundType.CommonSE1);
                    _showUpdateFailurePopup.OnNext(GuildFailureUpdatePopupType.AlreadyName);

                    return;
                }

                _guild.ChangeName(newGuildName);
            }

            if (newGuildMessage.Length > 0)
            {
                _guild.ChangeMessage(newGuildMessage);
            }

            if (newGuildIntroduction.Length > 0)
            {
                _guild.ChangeIntroduction(newGuildIntroduction);
            }

            // These three settings are always written, even when they equal the stored ones.
            _guild.ChangeAutoApprovalSetting(isAutoApproval);
            _guild.ChangePlayStyle((PlayStyleType)playStyle);
            _guild.ChangeActivityTime((ActivityTimeType)activityTime);

            // Stays the first common sound on every path except success, which switches it to the
            // third.
            CommonSoundType seType = CommonSoundType.CommonSE1;

            // Both the result and error handlers end this loading overlay before any popup is
            // shown.
            GameObject shortLoadingObject = LoadingShortTransition.StartLoading();
            GuildComponent.Instance.UpdateGuild(_guild)
                .Subscribe(
                    result =>
                    {
                        LoadingShortTransition.EndLoading(shortLoadingObject);

                        switch (result.Type)
                        {
                            // The server reported the name as taken: local edits are rolled back
                            // and the same duplicate-name popup as the local check is shown.
                            case UpdateGuildResultType.ExistsName:
                                restoreEdits();
                                _showUpdateFailurePopup.OnNext(GuildFailureUpdatePopupType.AlreadyName);
                                break;
                            case UpdateGuildResultType.Success:
                                // The returned guild replaces the edited one, so later edits start
                                // from the server's saved state.
                                _guild = result.Guild;

                                seType = CommonSoundType.CommonSE3;
                                _showUpdateSuccessPopup.OnNext(Unit.Default);
                                break;
                            // Any other result type rolls back and shows a generic error popup
                            // carrying the result's error code.
                            default:
                                restoreEdits();
                                ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルド情報の更新が失敗しました"), (int)result.Error.Code);
                                break;
                        }

                        soundPlayer.PlayCommonSound(seType);
                    },
                    ex =>
                    {
                        soundPlayer.PlayCommonSound(seType);
                        LoadingShortTransition.EndLoading(shortLoadingObject);

                        restoreEdits();

                        // An InspectionDeniedException maps to the name-warning popup; every other
                        // exception gets the generic error popup.
                        if (ex is InspectionDeniedException)
                        {
                            _showUpdateFailurePopup.OnNext(GuildFailureUpdatePopupType.WarningName);
                        }
                        else
                        {
                            ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                        }
                    });
        }
    }
}//namespace
