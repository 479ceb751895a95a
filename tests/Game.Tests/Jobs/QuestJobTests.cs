/*
 * Four quest tests run against the shared server. The first walks the first world, its first
 * listable chapter and that chapter's first uncleared Easy battle quest, begins the battle with
 * party slot 1, reports a completed result and checks the progress and the cleared flag. The
 * second fills an ItemGetView with a character reward and checks which thumbnail shows. The third
 * clicks the card of a chapter the server lacks and waits for the loading layer to end, then puts
 * the error popup's static state back. The fourth builds a chapter from a model holding only an
 * Easy list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Program.Scripts.Components.Battle;
using Program.Scripts.Components.Quest;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using Start;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.Battle;
using UI.Scripts.PageViewModels.Quest;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using Xunit;
using DropItem = BattleStage.Scripts.Domain.Item.DropItem;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// A quest as the quest pages and the battle use it: the chapter's quests, the battle begun
    /// with a party (SelectPartyView), its end reported (PveBattleTransitObject), the result.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class QuestJobTests
    {
        [Fact]
        public void AWonQuestBattleEndsInItsResultAndTheQuestIsCleared()
        {
            var world = ServerSession.Await(QuestComponent.Instance.GetWorldIDList()).First();
            var listable = ServerSession.Await(QuestComponent.Instance.GetListableChapters(world)).First();
            var chapter = ServerSession.Await(QuestComponent.Instance.GetChapter(listable.ID));
            // First throws when the chapter has no uncleared battle quest on Easy, which fails the
            // test.
            var quest = chapter.EasyCollection.QuestList.First(q => q.IsBattle() && !q.IsCleared());

            var battle = ServerSession.Await(BattleCompornent.Instance.PostQuestBattleData(chapter.ID, quest.Id, new PartySlot(1), null));
            Assert.True(battle.IsSuccess);
            Assert.NotEmpty(battle.Waves);
            // The transit object carries the quest and chapter to the result call; SetPartyID(1)
            // matches the PartySlot(1) the battle began with.
            var transit = new PveBattleTransitObject { Quest = quest, Chapter = chapter };
            transit.SetPartyID(1);
            // A win in 3 turns with no drops.
            var outcome = new BattleResultUpData { Result = ResultType.Complete, DropItems = new List<DropItem>(), ClearTurns = 3 };
            var result = ServerSession.Await(BattleCompornent.Instance.NotifyQuestBattleResult(battle.ProgressId, transit, outcome));

            // Passes if either the experience or the rank went up.
            Assert.True(result.After.Exp > result.Before.Exp || result.After.Rank > result.Before.Rank);
            // The chapter is fetched again so the cleared flag is read from the server, not from
            // the object taken before the battle.
            var again = ServerSession.Await(QuestComponent.Instance.GetChapter(listable.ID));
            Assert.True(again.EasyCollection.QuestList.Single(q => q.Id.Value == quest.Id.Value).IsCleared());
        }

        [Fact]
        public void ACharacterRewardOfTheResultShowsInTheCharacterThumbnail()
        {
            // The view's three reward objects are read from its private fields, and each gets the
            // thumbnail component of its kind.
            var view = (ItemGetView)SceneKit.Add(SceneKit.Root("ItemGetView"), "ItemGetView");
            var character = (GameObject)Scripts.Get(view, "_characterGameObject");
            var equipment = (GameObject)Scripts.Get(view, "_equipmentGameObject");
            SceneKit.Add(character, "UI.Scripts.Parts.CommonUnitThumbnail");
            SceneKit.Add(equipment, "UI.Scripts.Parts.CommonEquipmentThumbnail");
            SceneKit.Add((GameObject)Scripts.Get(view, "_itemGameObject"), "UI.Scripts.Parts.CommonItemThumbnail");

            view.SetItemData(new CompleteRewardPopupViewModel("Chapter 1", 1, "Erwin",
                new CompleteRewardCharacterThmbanilViewModel("unit_1", 3, CharacterType.Attacker), 1, "Easy"));

            // Only the character object is active after a character reward; the item object isn't
            // checked.
            Assert.True(character.activeSelf);
            Assert.False(equipment.activeSelf);
        }

        [Fact]
        public void AChapterThatFailsToLoadEndsTheLoading()
        {
            // Present for the error popup the failed fetch opens; destroyed in the finally block.
            var popups = new GameObject("Popups").AddComponent<PopupController>();
            try
            {
                // A card of a chapter the server doesn't have: its fetch answers an error.
                var gone = new ListableChapter(new MasterData(new global::Program.Scripts.Domains.World.Chapter.ID(99), "Gone", 99, "Gone"),
                    new AchievementRate(0, 0, 0), false, null, false, new List<ClearStatus>());
                // Single needs exactly one card, made from the one listable chapter given.
                var card = ServerSession.Await(new QuestMainViewModel(new List<ListableChapter> { gone }).ChapterCardViewModelList.First()).Single();

                card.OnClickCard();

                // Up to 300 frames for the loading layer to close after the error.
                Assert.True(EngineLoop.RunUntil(() => !LoadingShortTransition.IsLoading(), 300), "the loading stayed");
            }
            finally
            {
                // Ended here too, so a failed run leaves no loading layer to the tests after.
                LoadingShortTransition.EndLoading(null);
                // The error popup the failed fetch opened is never answered here: its state is put back for the tests after.
                var errorPopupState = typeof(ErrorPopupController).GetField("_popupState", BindingFlags.NonPublic | BindingFlags.Static);
                ((ReactiveProperty<ErrorPopupController.ErrorPopupState>)errorPopupState.GetValue(null)).Value = ErrorPopupController.ErrorPopupState.Closed;
                // UnityEngine's Object, through the using of UnityEngine.
                Object.Destroy(popups.gameObject);
            }
        }

        [Fact]
        public void AChapterSentWithoutNormalAndHardListsStillAnswers()
        {
            // Only the Easy list is set; the model's Normal and Hard lists keep the defaults of a
            // new model.
            var easy = new App.Models.Chapter.QuestList();
            easy.quests.Add(new App.Models.Quest { id = 1, type = "episode", isCleared = true, episode = new App.Models.QuestEpisode() });
            var chapter = ChapterFactory.Make(new App.Models.Chapter { easyQuestList = easy });

            // Easy is answered even though its one quest is already cleared.
            Assert.Equal(Difficulity.Easy, chapter.GetUnClearDifficulity());
            // Id 2 is in no list, so the lookup gives null instead of throwing.
            Assert.Null(chapter.GetQuestByID(new global::Program.Scripts.Domains.Quest.ID(2)));
        }
    }
}
