using UnityEngine;
using UnityEngine.UI;
using static Start.SceneKit;

namespace Start
{
    /// <summary>
    /// Story and quests into battle: the quest menu the home page opens, the main quest page with
    /// its chapters and quests, the party select and the battle's start.
    /// </summary>
    public static partial class Scenes
    {
        static partial void BuildQuestPages(GameObject router, GameObject popups)
        {
            // The quest menu: main quests, special quests, event quests.
            var menu = Prefab("IndexQuest", "UI.Scripts.SubPage.IndexQuest");
            Wire(Get(menu, "UI.Scripts.SubPage.IndexQuest"), "PopupCanvas", "_openCloseAnimator");
            Transition(popups, "UI.Scripts.PageTransitions.Mypage.IndexQuestTransition", menu);

            // The main quest page: the chapters' cards, then the chosen chapter's quest cards.
            var main = Prefab("QuestMainView", "UI.Scripts.Page.QuestMainView");
            var mainView = Get(main, "UI.Scripts.Page.QuestMainView");
            Wire(mainView, "_questPageAnimator");
            QuestCategoryPlate(mainView, "_categoryPlateNode");
            Add<Image>(Child(((Component)Scripts.Get(mainView, "_userRankGroupView")).gameObject, "UserRankGauge"));
            NodeHolds(mainView, "_havePointHeaderApPartsNode", "UI.Scripts.Parts.HavePointHeaderAPView");
            NodeHolds(mainView, "_havePointHeaderBpPartsNode", "UI.Scripts.Parts.HavePointHeaderBPView");
            NodeHolds(mainView, "_havePointHeaderGoldPartsNode", "UI.Scripts.Parts.HavePointHeaderGoldView");
            QuestPrefabHolds(mainView, "_slideListChapterCardPartsPrefab", "UI.Scripts.Parts.SlideListAView");
            QuestListElement(QuestPrefabHolds(mainView, "_chapterCardPrefab", "UI.Scripts.Parts.Quest.MainQuestChapterCardView"));
            var questList = Add((GameObject)Scripts.Get(mainView, "_questSelectionGroupNode"), "UI.Scripts.Parts.Quest.QuestSelectionGroupNodeView");
            QuestPrefabHolds(questList, "_slideListPrefab", "UI.Scripts.Parts.SlideListAView");
            QuestPrefabHolds(questList, "_chapterInformationHeaderPrefab", "UI.Scripts.Parts.Quest.ChapterInformationHeaderView");
            QuestListElement(QuestPrefabHolds(questList, "_mainQuestBattleCardPrefab", "UI.Scripts.Parts.Quest.MainQuestBattleCardView"));
            QuestListElement(QuestPrefabHolds(questList, "_mainQuestStoryCardPrefab", "UI.Scripts.Parts.Quest.MainQuestStoryCardView"));
            Transition(router, "UI.Scripts.PageTransitions.Quest.QuestMainTransition", main);
        }

        // A page's header plate; its information button shows once a sub-tutorial binds it.
        private static void QuestCategoryPlate(Component page, string nodeField)
        {
            var plate = Add((GameObject)Scripts.Get(Scripts.Get(page, nodeField), "Prefab"), "UI.Scripts.Parts.Common.CategoryPlateView");
            ((Component)Scripts.Get(plate, "_informationButtonView")).gameObject.SetActive(false);
        }

        // The prefab in the script's field holds the given part.
        private static Component QuestPrefabHolds(Component script, string prefabField, string typeName)
        {
            return Add((GameObject)Scripts.Get(script, prefabField), typeName);
        }

        // An element of a slide list is laid out by a RectTransform (SlideListAView stacks them by height).
        private static void QuestListElement(Component element)
        {
            if (element != null)
            {
                Add<RectTransform>(element.gameObject);
            }
        }
    }
}
