using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using GameServer;
using Start;
using Xunit;

namespace Game.Tests.Start
{
    // Equipment and items as the program runs them, from the home page, against a server stand-in the
    // test holds, so that what the server then holds can be read: the list's slots extended, the list
    // sorted and a piece locked, the locked piece kept out of a sale and another sold; a unit equipped and a piece
    // enhanced with another; the items held and an AP potion used when a quest asks more AP than held.
    public class EquipmentItemTests
    {
        private const string EQUIPMENT_LIST = "PageRouter/EquipmentListView/SlideListFPartsNode/SlideListF(Clone)/ScrollRect/Content";
        private const string SALE_LIST = "PageRouter/EquipmentSaleView/SlideListPartsNode/Prefab(Clone)/ScrollRect/Content";
        private const string ENHANCE_LIST = "PageRouter/EquipmentEnhanceListView/SlideListFPartsNode/Prefab(Clone)/ScrollRect/Content";
        private const string QUEST_PAGE = "PageRouter/QuestMainView";
        private const string ITEM_LIST = "PopupController/SubPageItemListView";

        [Fact]
        public void APlayerExtendsTheSlotsLocksAPieceAndSellsAnotherButNotTheLockedOne()
        {
            var (output, user) = Run(null,
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/EquipButton",
                "--press", "PopupController/IndexEquip/ListButton",
                // More slots for gems.
                "--press", "PageRouter/EquipmentListView/PlusButtonViewNode/Prefab(Clone)/PlusButton",
                "--press", "PopupController/EquipFrameExtensionView/ExtendButton",
                "--press", "PopupController/CommonPopup51/Button1",
                // The list sorted by level.
                "--press", "PageRouter/EquipmentListView/SortButton",
                "--press", "PopupController/SortFilterEquipmentView/SortTypeMap/Level",
                "--press", "PopupController/SortFilterEquipmentView/ChangeButton",
                // The first piece's detail, its lock turned on.
                "--press", EQUIPMENT_LIST + "/EquipmentCard(Clone) 0/EventTrigger",
                "--press", "PopupController/EquipDetailView/LockToggle",
                "--press", "PopupController/EquipDetailView/CloseButton",
                // The sale: the locked piece chosen (second in the sale's order) asks first and is kept.
                "--press", "PageRouter/EquipmentListView/CategoryPlateViewNode/Prefab(Clone)/MypageButton",
                "--press", "PageRouter/MyPageView/EquipButton",
                "--press", "PopupController/IndexEquip/SaleButton",
                "--press", SALE_LIST + "/EquipmentStatusCard(Clone) 1/EventTrigger",
                "--press", "PageRouter/EquipmentSaleView/DeterminationButton",
                "--press", "PageRouter/EquipmentSaleView/SellButton",
                "--press", "PopupController/EquipmentGradeLockAttentionView/CancelButton",
                // Then the other piece alone, sold.
                "--press", "PageRouter/EquipmentSaleView/CancelButton",
                "--press", "PageRouter/EquipmentSaleView/ResetButton",
                "--press", SALE_LIST + "/EquipmentStatusCard(Clone) 0/EventTrigger",
                "--press", "PageRouter/EquipmentSaleView/DeterminationButton",
                "--press", "PageRouter/EquipmentSaleView/SellButton",
                "--press", "PopupController/CommonPopup66/Button1",
                "--frames", "300");

            ProgramRun.InOrder(output, "[start] page: EquipmentListTransition", "[start] popup: EquipFrameExtensionTransition",
                "[start] popup: EquipmentSortTransition", "[start] popup: EquipmentDetailTransition", "[start] page: EquipSaleTransition",
                "[start] popup: GradeLockConfirmationEquipmentSaleTransition", "[start] popup: none", "[start] popup: CommonPopupTransition");
            // Ten slots more for 5 gems; the locked piece still held, the other sold for its gold.
            Assert.Equal(110, user.EquipmentCapacity);
            Assert.Equal(295, user.FreeGem);
            var kept = Assert.Single(user.Equipments);
            Assert.True(kept.Locked);
            Assert.Equal(5000 + UnitHandlers.EQUIPMENT_SELL_GOLD * 2, user.Gold);
        }

        [Fact]
        public void APlayerEquipsAUnitAndEnhancesAPieceWithAnother()
        {
            var (output, user) = Run(null,
                "--press", "PopupController/Information/CloseButton",
                "--press", "PageRouter/MyPageView/EquipButton",
                "--press", "PopupController/IndexEquip/SetButton",
                "--press", "PopupController/SubTutorialView/CloseButton",
                // The first unit, its arm slot, the first piece that fits it.
                "--press", "PageRouter/EquipSetView/SlideListDPartsNode/Prefab(Clone)/ScrollRect/Content/UnitThumbnail(Clone) 0/InputActionEventTrigger",
                "--press", "PageRouter/EquipSetView/CurrentEquipmentNodeArm/CurrentEquipmentViewArm(Clone)/EventTrigger",
                "--press", "PopupController/EquipmentChangeView/SlideListViewNode/Prefab(Clone)/ScrollRect/Content/EquipmentCard(Clone) 0/EventTrigger",
                "--show", "PageRouter/EquipSetView/HpValueText",
                "--show", "PageRouter/EquipSetView/AttackValueText",
                // The enhance: the first piece as the base, the other as its material.
                "--press", "PageRouter/EquipSetView/CategoryPlateNode/Prefab(Clone)/MypageButton",
                "--press", "PageRouter/MyPageView/EquipButton",
                "--press", "PopupController/IndexEquip/EnhanceButton",
                "--press", "PopupController/SubTutorialView/CloseButton",
                "--press", ENHANCE_LIST + "/EquipmentCard(Clone) 0/EventTrigger",
                "--press", ENHANCE_LIST + "/EquipmentCard(Clone) 0/EventTrigger",
                "--press", "PageRouter/EquipmentEnhanceListView/ConfirmButton",
                "--press", "PageRouter/EquipmentEnhanceListView/EnhanceButton",
                "--press", "PopupController/EquipmentEnhanceResultView/OkButton",
                "--frames", "300");

            // The sword's 40 goes to Corin's attack (200), not to its HP (1000).
            ProgramRun.InOrder(output, "[start] page: EquipSetTransition", "[start] popup: EquipChangeTransition",
                "[show] PageRouter/EquipSetView/HpValueText: 1000\n", "[show] PageRouter/EquipSetView/AttackValueText: 240\n",
                "[start] page: EquipmentEnhanceTransition", "[start] popup: EquipmentEnhanceResultTransition");
            // The sword worn by the unit, enhanced by the shield: 80 experience (40 a rarity), level 2
            // past its 50, for 400 gold (200 a rarity of the base).
            var sword = Assert.Single(user.Equipments);
            Assert.Equal(201, sword.MasterId);
            Assert.Contains(user.Units, unit => unit.Id == sword.EquipperId);
            Assert.Equal(2, sword.Level);
            Assert.Equal(30, sword.Experience);
            Assert.Equal(4600, user.Gold);
        }

        [Fact]
        public void APlayerSeesTheItemsHeldAndUsesAnApPotionWhenAQuestAsksMoreAp()
        {
            // A player with 3 AP, less than the first quest's 5.
            var master = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "master.json")));
            master["start"]["ap"] = 3;
            var masterPath = Path.Combine(Directory.CreateTempSubdirectory().FullName, "master.json");
            File.WriteAllText(masterPath, master.ToJsonString());

            var (output, user) = Run(masterPath,
                "--press", "PopupController/Information/CloseButton",
                // The other menu's items: the items, the point currencies, the paid currency.
                "--press", "PageRouter/MyPageView/OtherButton",
                "--press", "PopupController/IndexOther/ItemButton",
                "--press", "PageRouter/ItemMainView/ItemButton",
                "--show", ITEM_LIST,
                "--press", "PopupController/SubPageItemListView/CloseButton",
                "--press", "PageRouter/ItemMainView/MaterialListButton",
                "--show", ITEM_LIST,
                "--press", "PopupController/SubPageItemListView/CloseButton",
                "--press", "PageRouter/ItemMainView/MainCurrencyButton",
                "--show", "PopupController/SubPageMainCurrencyDetailView",
                "--press", "PopupController/SubPageMainCurrencyDetailView/CloseButton",
                // The first quest, the AP potion (full) used on the shortage popup and confirmed.
                "--press", "PageRouter/ItemMainView/CategoryPlateViewNode/Prefab(Clone)/MypageButton",
                "--press", "PageRouter/MyPageView/QuestButtonData/Button(Clone)",
                "--press", "PopupController/IndexQuest/MainQuestButton",
                "--press", QUEST_PAGE + "/SlideListPartsNode/SlideListChapterCardPartsPrefab(Clone)/ContentGameObject/ChapterCardPrefab(Clone)/ChapterCardButton",
                "--press", QUEST_PAGE + "/QuestSelectionGroupNode/SlideListPartsNode/SlideListPrefab(Clone)/ContentGameObject/MainQuestBattleCardPrefab(Clone)/Button",
                "--press", "PopupController/ApShortageView/UseButtonList1",
                "--press", "PopupController/CommonPopup31/Button1",
                "--frames", "300");

            // The items held as the server holds them (the potion before its use), by id, the evolution
            // materials (the ethers, the stone) left out; the point currencies; the gems: total, paid, free.
            ProgramRun.InOrder(output, "[start] page: ItemMainTransition", "[start] popup: ItemListTransition",
                "[show] " + ITEM_LIST + ": AP Potion | " + (user.Items[50] + 1) + " | Dungeon Key | " + user.Items[60]
                    + " | Arena Coin | " + user.Items[110] + "\n",
                "[start] popup: CurrencyPointListTransition", "[show] " + ITEM_LIST + ": Arena Coin | " + user.Items[110] + "\n",
                "[start] popup: MainCurrencyiOSExceptingTransition",
                "[show] PopupController/SubPageMainCurrencyDetailView: " + user.FreeGem + " | 0 | " + user.FreeGem,
                "[start] page: QuestMainTransition", "[start] popup: ApShortageTransition", "[start] popup: CommonPopupTransition",
                "[start] popup: none");
            // One of the two potions spent, the AP up by its maximum (50).
            Assert.Equal(1, user.Items[50]);
            Assert.Equal(53, user.Ap);
        }

        // The run against a server stand-in of the test's own, and the player it then holds.
        private static (string Output, UserState User) Run(string masterPath, params string[] input)
        {
            using (var host = GameServerHost.StartNew(masterPath))
            {
                var output = ProgramRun.FromTheHomePage(host, input);
                return (output, host.Store.Users.Single(u => u.Name == "Player"));
            }
        }
    }
}
