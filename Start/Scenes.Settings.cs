using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The user's profile and the settings. The profile opens from the home page's user plate
    /// (PageRouter/MyPageView/UserInfoPlateNode/UserThumbnailButton) or the other menu; the other
    /// menu (MyPageView._otherButton, pressed at PageRouter/MyPageView/OtherButton) leads to the
    /// sound settings (ConfigButton) and the game options (GameOptionButton).
    /// </summary>
    public static partial class Scenes
    {
        private const string INDEX_OTHER = "UI.Scripts.SubPage.IndexOther";
        private const string USER_PROFILE_VIEW = "UI.Scripts.SubPage.UserProfile.UserProfileView";
        private const string USER_NAME_CHANGE_VIEW = "UI.Scripts.SubPage.UserProfile.UserNameChangeView";
        private const string SETTING_VIEW = "UI.Scripts.PageViewModels.Popup.SubPage.SubPageSettingView";
        private const string GAME_OPTION_VIEW = "UI.Scripts.SubPage.GameOption.GameOptionView";

        static partial void BuildSettingPages(GameObject router, GameObject popups)
        {
            // The other menu: a button for each page or popup it leads to, a tap beside it closes it.
            var other = Prefab("IndexOther", INDEX_OTHER);
            Wire(Get(other, INDEX_OTHER), "_openCloseAnimator");
            Transition(popups, "UI.Scripts.PageTransitions.Mypage.IndexOtherTransition", other);

            // The profile: the user's icon, name, rank, guild, arena class and partner.
            var profile = Prefab("UserProfileView", USER_PROFILE_VIEW);
            var profileView = Get(profile, USER_PROFILE_VIEW);
            Wire(profileView, "_popupAnimation");
            NodeHolds(profileView, "_partnerCharaNode", "UI.Scripts.Parts.CommonUnitThumbnail");
            if (profileView != null)
            {
                // The experience gauge is an image filled by the rank's progress.
                Add<Image>((GameObject)Scripts.Get(profileView, "_expGauge"));
            }
            Transition(popups, "UI.Scripts.PageTransitions.Profile.UserProfileTransition", profile);

            // The rename: the name typed into NameInputField shows in its text, which DecisionButton sends.
            var rename = Prefab("UserNameChangeView", USER_NAME_CHANGE_VIEW);
            var renameView = Get(rename, USER_NAME_CHANGE_VIEW);
            Wire(renameView, "_popupAnimation");
            if (renameView != null)
            {
                Set((Component)Scripts.Get(renameView, "_nameInputField"), "_textComponent", Scripts.Get(renameView, "_inputNameDataText"));
            }
            Transition(popups, "UI.Scripts.PageTransitions.Profile.UserNameChangeTransition", rename);

            // The sound settings: sound on or off for all, and each of BGM, SE and voice its own
            // toggle and volume slider (PopupController/SubPageSettingView/BgmView/IsSoundToggle).
            var setting = Prefab("SubPageSettingView", SETTING_VIEW);
            var settingView = Get(setting, SETTING_VIEW);
            Wire(settingView, "_popupAnimator");
            if (settingView != null)
            {
                // Sound on and sound off are one choice: a group keeps one of the two on.
                var group = Add<ToggleGroup>(Child(setting, "SoundToggleGroup"));
                ((Toggle)Scripts.Get(settingView, "_soundOnToggle")).group = group;
                ((Toggle)Scripts.Get(settingView, "_soundOffToggle")).group = group;
            }
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SettingTransition", setting);

            // The game options: download everything, clear the cache.
            var option = Prefab("GameOptionView", GAME_OPTION_VIEW);
            Wire(Get(option, GAME_OPTION_VIEW), "_popupAnimator");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.GameOptionTransition", option);
        }
    }
}
