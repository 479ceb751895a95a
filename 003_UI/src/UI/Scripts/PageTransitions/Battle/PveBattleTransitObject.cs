/*
 * Carries the quest, chapter, supporter and party choice into a PvE battle, and decides where to
 * go when the battle ends. On exit it waits for an optional signal. Then it either reports a
 * victory to the server and opens the battle result page, or opens the continue-confirm popup for
 * any other exit reason. BackToBattleEntryPage returns to the SP quest page, or to the main quest
 * page with notices and an optional next story. The limited-quest subclasses override only this
 * return path.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using Program.Scripts.Domains.SupportUser;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Exceptions;
using UI.Scripts.PageTransitions.Loading;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Quest;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Battle
{
    using Unit = UniRx.Unit;
    /// <summary> バトルシーンへ遷移するときに渡すデータ </summary>
    public class PveBattleTransitObject : IPveBattleTransitObject
    {
        public string QuestDiffcultyOnComplete;
        public PveBattleType PveBattleType;
        public string QuestCaptionOnComplete { get; set; }
        public string CaptionOnPartySelect { get; set; }
        public global::Program.Scripts.Domains.Quest.Quest Quest { get; set; }
        public Program.Scripts.Domains.World.Chapter.IChapter Chapter { get; set; }
        public Supporter Supporter { get; set; }
        /// <summary>
        /// Returns an empty list when no quest is set, so callers get an empty list instead of
        /// null.
        /// </summary>
        public List<Achievement> Achievements
        {
            get
            {
                if (Quest == null)
                    return new List<Achievement>(0);

                return Quest.GetAcievements();
            }
        }

        /// <summary>
        /// Unlike Achievements, this reads Quest directly and needs Quest to be set.
        /// </summary>
        public global::Program.Scripts.Domains.Quest.QuestBattle.QuestBattle QuestBattle
        {
            get
            {
                return Quest.GetQuestBattle();
            }
        }
        
        public global::Program.Scripts.Domains.Party.ID PartyID { get; private set; }
        public Program.Scripts.Domains.Quest.ID NextStoryID { get; set; }

        /// <summary>
        /// Wraps the raw int in a party ID, since PartyID has no other setter.
        /// </summary>
        public void SetPartyID(int partyID)
        {
            PartyID = new global::Program.Scripts.Domains.Party.ID(partyID);
        }
        
        /// <summary>  クエストバトルからから出るときの処理を定義 </summary>
        public void LoadSceneForExit(BattleExitReason reason, IBattleProcessData processData, IObservable<Unit> waitExitObservable = null)
        {
            waitExitObservable = waitExitObservable ?? Observable.ReturnUnit();
            // processData must be a ProgressQuestBattleData, otherwise this cast throws
            // InvalidCastException.
            var questProcessData = (ProgressQuestBattleData)processData;
            // The subscription is tied to the current page's GameObject, so it is disposed if that
            // page is destroyed before the wait emits.
            waitExitObservable.Subscribe(_ =>
            {
                if (reason == BattleExitReason.Victory)
                {
                    TransitionToResult(questProcessData);
                }
                else
                {
                    // Any reason other than Victory goes to the continue prompt with the same
                    // progress data.
                    var transitionContinueConfirm = PopupController.Instance.GetTransition<ContinueConfirmTransition>();
                    transitionContinueConfirm.Bind(questProcessData);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(transitionContinueConfirm);
                }
            }).AddTo(SingletonMonoBehaviour<PageRouter>.Instance.CurrentPageTransition.PageInstance.gameObject);
        }

        private void TransitionToResult(ProgressQuestBattleData questProcessData)
        {
            var progressID = questProcessData.ProgressId;
            var battleResultUpData = questProcessData.ToResultUpData();
            LoadingShortTransition.StartLoading(false);
            // The result notification is sent first, then the out-game scene loads, and Select
            // carries the server result through. First takes only the first value.
            BattleCompornent.Instance.NotifyQuestBattleResult(progressID, this, battleResultUpData)
                .SelectMany(result => SceneDirector.LoadOutGameSceneWithoutClearCurrentPage().Select(_ => result))
                .First()
                .Subscribe(result =>
                {
                    // Time scale is restored to 1 for both a null result and a normal one.
                    Time.timeScale = 1;
                    if (result == null)
                    {
                        Debug.LogError("クエストバトルの結果通知の返り値がNullです");
                        return;
                    }

                    Debug.Log("バトルリザルト画面へ移動");
                    var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<BattleResultTransition>();
                    transition.Bind(questProcessData, result);
                    SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
                }, ex =>
                {
                    // Errors from either the notification or the scene load end here.
                    Debug.LogError($"クエストバトルの結果通知に失敗しました：progressID {progressID.Value}");
                    
                    ErrorPopupController.ShowErrorPopup(new ExtendedException("バトル結果を取得できませんでした", ex));
                });
        }

        public virtual void BackToBattleEntryPage(global::Program.Scripts.Domains.Quest.ID nextStoryID = null)
        {
            // Delegates to the other overload with an empty notice list.
            this.BackToBattleEntryPage(new List<global::Program.Scripts.Domains.Quest.NoticeType>(), nextStoryID);
        }

        public virtual void BackToBattleEntryPage(IEnumerable<global::Program.Scripts.Domains.Quest.NoticeType> notices, global::Program.Scripts.Domains.Quest.ID nextStoryID = null)
        {
            // SP quests go to the SP quest page at the current chapter. Notices and nextStoryID
            // apply only to the main quest page.
            if (PveBattleType == PveBattleType.Sp)
            {
                SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<QuestSpQuestTransition>()
                    .SetDefaultChapterID(Chapter.ID);

                SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<QuestSpQuestTransition>();
                return;
            }
            
            var questMainTransition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<QuestMainTransition>();
            questMainTransition.SetDefaultChapterID(Chapter.ID);
            questMainTransition.SetNotices(notices);
            
            // A null ID leaves the transition's existing NextStoryQuestId untouched.
            if (nextStoryID != null)
                questMainTransition.NextStoryQuestId = nextStoryID;
            
            SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<QuestMainTransition>();
        }

        public void AddChallengeCount()
        {
            // Requires Quest to be set, since the count is added through its quest battle.
            Quest.GetQuestBattle().AddChallengeCount();
        }
    }
}
