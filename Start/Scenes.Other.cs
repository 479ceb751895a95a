using Picker;
using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// The rest of the other menu (PageRouter/MyPageView/OtherButton): the data transfer code
    /// (DataLinkageButton), and its use on a new device from the title's federation button
    /// (PageRouter/TitleAppView/FederationButtonGameObject); the help page (HelpButton) and the contact
    /// page (InquiryButton) with its kinds and forms; the profile's icon and partner; the game
    /// options' download of everything and cache clear; an announcement's detail and the past ones.
    /// </summary>
    public static partial class Scenes
    {
        private const string OTHER_DATA_LINKAGE_VIEW = "UI.Scripts.SubPage.DataLinkageView";

        private const string OTHER_DATA_FEDERATION_VIEW = "UI.Scripts.SubPage.DataFederationView";

        private const string OTHER_HELP_VIEW = "UI.Scripts.Page.HelpMainView";

        private const string OTHER_CONTACT_VIEW = "UI.Scripts.Page.ContactMainView";

        private const string OTHER_CONTACT = "UI.Scripts.SubPage.Contact.";

        private const string OTHER_ICON_VIEW = "UI.Scripts.SubPage.UserProfile.UserIconChangeView";

        private const string OTHER_PARTNER_VIEW = "UI.Scripts.SubPage.UserProfile.PartnerCharaConfigurationView";

        private const string OTHER_CACHE_CLEAR_VIEW = "UI.Scripts.SubPage.CacheClear.CacheClearView";

        private const string OTHER_INFORMATION_DETAIL_VIEW = "UI.Scripts.SubPage.View.InformationDetailView";

        private const string OTHER_PAST_INFORMATION_VIEW = "UI.Scripts.SubPage.View.PastInformationListView";

        // An announcement's line: the child that the lists find by name holds the line's view.
        private const string OTHER_INFORMATION_TITLE_VIEW = "UI.Scripts.Parts.RelicEnhancer.InformationTitleView";

        static partial void BuildOtherPages(GameObject router, GameObject popups)
        {
            // The transfer code: the id and password issued, when, until when, and the copy buttons.
            var linkage = Prefab("DataLinkageView", OTHER_DATA_LINKAGE_VIEW);
            Wire(Get(linkage, OTHER_DATA_LINKAGE_VIEW), "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.DataLinkageTransition", linkage);

            // The transfer on the new device: the code and password typed, then FederationButton.
            var federation = Prefab("DataFederationView", OTHER_DATA_FEDERATION_VIEW);
            Wire(Get(federation, OTHER_DATA_FEDERATION_VIEW), "_popupAnimation");
            Transition(popups, "UI.Scripts.PageTransitions.DataFederationTransition", federation);

            var home = Get(Child(router, "MypageTransition"), "UI.Scripts.PageTransitions.Mypage.MypageTransition");
            BuildOtherHelpAndContact(router, popups, home);
            BuildOtherProfile(router, popups);
            BuildOtherOptions(router, popups);
            BuildOtherInformation(router, popups);
        }

        // The help page (its entries are prefabs of the help's text, which the scene doesn't hold) and the
        // contact page: the kinds of contact, each form a mail draft to the support address.
        private static void BuildOtherHelpAndContact(GameObject router, GameObject popups, Component home)
        {
            var help = Prefab("HelpMainView", OTHER_HELP_VIEW, "HelpMainViewModel");
            var helpView = Get(help, OTHER_HELP_VIEW);
            LibraryCategoryPlate(router, helpView, "_categoryPlateNode");
            // The footer: its animation, the mask a tap on which closes it, its friend button with the notice icon.
            var footer = NodePart(helpView, "_footerAViewNode", "UI.Scripts.Parts.FooterAView");
            Wire(footer, "_animatorFooterA");
            Add(((Component)Scripts.Get(footer, "_transparentMask")).gameObject, "UI.Scripts.Common.InputActionEventTrigger");
            Add<Button>(NodePart(footer, "_friendButtonPartsNode", NOTICE_ICON).gameObject);
            Transition(router, "UI.Scripts.PageTransitions.Help.HelpMainTransition", help);

            var contact = Prefab("ContactMainView", OTHER_CONTACT_VIEW, "InquiryInfoViewModel");
            LibraryCategoryPlate(router, Get(contact, OTHER_CONTACT_VIEW), "_categoryPlate");
            Transition(router, "UI.Scripts.PageTransitions.Inquiry.InquiryInfoTransition", contact);

            // The kinds: paid currency, a defect, a question (each its form), an opinion (a mail at once).
            var kinds = OtherContactPopup("KindSelectView", home);
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubPageKindSelectTransition", kinds);
            // The paid currency's form: the order number typed, the day and time of the purchase on wheels.
            var billing = OtherContactPopup("BillingCurrencyContactView", home);
            OtherWheels(Get(billing, OTHER_CONTACT + "BillingCurrencyContactView"), "_monthScrollRect", 12, "_dayScrollRect", 31,
                "_hourScrollRect", 24, "_minuteScrollRect", 60);
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubPageBillingCurrencyContactTransition", billing);
            // The defect's form: a reply wanted or not, the day and hour it happened.
            var defect = OtherContactPopup("DefectReportContactView", home);
            OtherWheels(Get(defect, OTHER_CONTACT + "DefectReportContactView"), "_monthScrollRect", 12, "_dayScrollRect", 31, "_hourScrollRect", 24);
            OtherReplyToggles(Get(defect, OTHER_CONTACT + "DefectReportContactView"));
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubPageDefectReportContactTransition", defect);
            // The question's form: a reply wanted or not.
            var question = OtherContactPopup("QuestionContactView", home);
            OtherReplyToggles(Get(question, OTHER_CONTACT + "QuestionContactView"));
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.SubPageQuestionContactTransition", question);
        }

        // A contact popup; a form once sent goes back to the home page.
        private static GameObject OtherContactPopup(string viewName, Component home)
        {
            var popup = Prefab(viewName, OTHER_CONTACT + viewName);
            var view = Get(popup, OTHER_CONTACT + viewName);
            Wire(view, "_popupAnimation");
            Set(view, "_transition", home);
            return popup;
        }

        // Picker wheels of the form, each with its count of entries (an item on a Text, one under the other).
        private static void OtherWheels(Component view, params object[] wheels)
        {
            for (var i = 0; i < wheels.Length; i += 2)
            {
                var wheel = (ScrollRect)Scripts.Get(view, (string)wheels[i]);
                var content = Add<RectTransform>(Child(wheel.gameObject, "Content"));
                Scripts.Set(wheel, "_content", content);
                for (var entry = 0; entry < (int)wheels[i + 1]; entry++)
                {
                    var item = Child(content.gameObject, "Item" + entry);
                    Add<Text>(item);
                    Add<PickerItem>(item);
                    item.transform.localPosition = new Vector3(0f, -entry * SHOP_WHEEL_ITEM_HEIGHT, 0f);
                }
            }
        }

        // The reply choice: two toggles of a group, each with the label the form reads (its words are the prefab's, blank here).
        private static void OtherReplyToggles(Component view)
        {
            var group = (ToggleGroup)Scripts.Get(view, "_replyToggleGroup");
            foreach (var choice in new[] { "ReplyWanted", "NoReply" })
            {
                var toggle = Add<Toggle>(Child(group.gameObject, choice));
                toggle.group = group;
                Add<Text>(Child(toggle.gameObject, "FixedLabel"));
            }
        }

        // The profile's icon (a list of the character icons and one of the special ones) and partner
        // (the units owned, the one chosen set or released).
        private static void BuildOtherProfile(GameObject router, GameObject popups)
        {
            // The home page makes its character anew from the character's prefab when the partner changes.
            PrefabPart((Component)Scripts.Get(HomeView(router), "_myPageCharacterView"), "_view", "UI.Scripts.Parts.MyPage.MyPageCharacterNodeView");

            var icon = Prefab("UserIconChangeView", OTHER_ICON_VIEW);
            var iconView = Get(icon, OTHER_ICON_VIEW);
            Wire(iconView, "_popupAnimation");
            NodeHolds(iconView, "_characterList", "UI.Scripts.Parts.UserProfile.SlideListUserIconView");
            NodeHolds(iconView, "_specialList", "UI.Scripts.Parts.UserProfile.SlideListUserIconView");
            Transition(popups, "UI.Scripts.PageTransitions.Profile.UserIconChangeTransition", icon);

            var partner = Prefab("PartnerCharaConfigurationView", OTHER_PARTNER_VIEW);
            var partnerView = Get(partner, OTHER_PARTNER_VIEW);
            Wire(partnerView, "_popupAnimation", "_animator");
            NodeHolds(partnerView, "_plusButtonNode", "UI.Scripts.Parts.PlusButtonView");
            UnitThumbnailScroll(NodePart(partnerView, "_slideList", "UI.Scripts.Parts.SlideListDView"));
            Transition(popups, "UI.Scripts.PageTransitions.Profile.PartnerCharaConfigurationTransition", partner);
        }

        // The game options: everything downloaded on the title's download page, the cache cleared with its gauge.
        private static void BuildOtherOptions(GameObject router, GameObject popups)
        {
            var download = Get(Child(router, "DownloadTransition"), "UI.Scripts.PageTransitions.Top.DownloadTransition");
            Transition(router, "UI.Scripts.PageTransitions.BulkDownload.BulkDownloadTransition", (GameObject)Scripts.Get(download, "_pagePrefab"));

            var clear = Prefab("CacheClearView", OTHER_CACHE_CLEAR_VIEW);
            Wire(Get(clear, OTHER_CACHE_CLEAR_VIEW), "_popupAnimator");
            Transition(popups, "UI.Scripts.PageTransitions.Popup.SubPage.CacheClearTransition", clear);
        }

        // An announcement's detail (its page in the web view, over the camera of the UI) and the past ones, a
        // line each; the home page's button that opens the announcements.
        private static void BuildOtherInformation(GameObject router, GameObject popups)
        {
            // The home page's announcements button opens them through its controller, as its prefab does.
            var informationButton = (GameObject)Scripts.Get(Scripts.Get(HomeView(router), "_informationButtonData"), "ChildPrefab");
            Set(Add(informationButton, "UI.Scripts.Parts.ButtonController"), "_transition",
                Get(Child(popups, "InformationTransition"), "UI.Scripts.PageTransitions.InformationTransition"));

            Add<Camera>(Root("UiCamera"));
            var detail = Prefab("InformationDetailView", OTHER_INFORMATION_DETAIL_VIEW);
            var detailView = Get(detail, OTHER_INFORMATION_DETAIL_VIEW);
            Wire(detailView, "_popupAnimation");
            OtherInformationLine(detailView);
            Add<RectTransform>((GameObject)Scripts.Get(detailView, "_detailViewNode"));
            Transition(popups, "UI.Scripts.PageTransitions.InformationDetailTransition", detail);

            var past = Prefab("PastInformationListView", OTHER_PAST_INFORMATION_VIEW);
            var pastView = Get(past, OTHER_PAST_INFORMATION_VIEW);
            Wire(pastView, "_popupAnimation");
            OtherInformationLine(pastView);
            Transition(popups, "UI.Scripts.SubPage.PastInformationSubPageTransition", past);
        }

        private static void OtherInformationLine(Component view)
        {
            var line = Child((GameObject)Scripts.Get(view, "_titleListGameObject"), INFORMATION_TITLE);
            Add<Button>(line);
            Add(line, OTHER_INFORMATION_TITLE_VIEW);
        }
    }
}
