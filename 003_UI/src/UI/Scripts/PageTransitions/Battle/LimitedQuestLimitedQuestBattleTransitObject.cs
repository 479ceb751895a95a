/*
 * PvE transit data for limited quests that returns the player in two steps. The router first moves
 * to the limited-quest main page bound to EventID. Then, behind a short loading transition, the
 * limited-quest sub page for the same event opens as a popup. Both steps are wrapped as
 * observables built from coroutines so they can be chained, and an error in either step is only
 * logged.
 */
using System.Collections;
using UI.Scripts.PageTransitions.LimitedQuest;
using UI.Scripts.PageTransitions.Loading;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UniRx;
using UnityEngine;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Quest;

namespace UI.Scripts.PageTransitions.Battle
{
    using Unit = UniRx.Unit;
    public class LimitedQuestLimitedQuestBattleTransitObject : PveBattleTransitObject, IPveBattleTransitObject
    {
        public Program.Scripts.Domains.Event.ID EventID;

        public override void BackToBattleEntryPage(Program.Scripts.Domains.Quest.ID nextStoryID = null)
        {
            // The popup step is chained after the main page transition emits, so the sub page
            // opens on top of the main page.
            TransitionToLimitedQuestMain()
                .DoWithShortLoadingTransition(_ => { return OpenLimitedQuestSubpage();})
                .Subscribe(_ => { }, Debug.LogError);
        }

        public override void BackToBattleEntryPage(System.Collections.Generic.IEnumerable<NoticeType> notices, Program.Scripts.Domains.Quest.ID nextStoryID = null)
        {
            BackToBattleEntryPage(nextStoryID);
        }

        IObservable<Unit> TransitionToLimitedQuestMain()
        {
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.GetTransition<LimitedQuestMainTransition>();
            transition.Bind(EventID);
            // FromCoroutine defers the call, so the router transition starts only when this
            // observable is subscribed.
            return Observable.FromCoroutine(() => SingletonMonoBehaviour<PageRouter>.Instance.Transition(transition));
        }

        IObservable<Unit> OpenLimitedQuestSubpage()
        {
            var topPageTransition = PopupController.Instance.GetTransition<LimitedQuestLimitedQuestTransition>();
            topPageTransition.Bind(EventID);
            return Observable.FromCoroutine(() => 
                PopupController.Instance.OpenPopup(topPageTransition));
        }
    }
}
