/*
 * Builds the click behaviour of a quest battle card as one reactive chain. For battle quests it
 * validates, reads the AP model, and stops early with a popup or an AP-shortage transition when AP
 * is too low; otherwise it opens party selection under a short loading transition and then
 * refreshes. One ClickStreamState object carries the chapter, quest and AP through every step, and
 * subclasses hook in through the three virtual steps.
 */
using System;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Loading;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Quest
{
    public class QuestBattleCardClickHandlerViewModel : IButtonViewModel
    {
        private const int AP_LIMIT_POPUP_ID = 27;

        public IObservable<Unit> ClickStream { get; protected set; }

        public bool IsVisible { get; private set; }
        public bool IsEnabled { get; private set; }
        
        /// <summary>
        /// Leaves ClickStream unset, so a subclass must assign it, typically with
        /// CreateQuestCardClickStream.
        /// </summary>
        protected QuestBattleCardClickHandlerViewModel()
        {
            IsVisible = true;
            IsEnabled = true;
        }

        public QuestBattleCardClickHandlerViewModel(IChapter chapter, Program.Scripts.Domains.Quest.Quest quest)
        {
            IsVisible = true;
            IsEnabled = true;
            ClickStream = CreateQuestCardClickStream(new ClickStreamState {Chapter = chapter, Quest = quest});
        }

        /// <summary>
        /// The three virtual steps pass the state through unchanged by default.
        /// </summary>
        protected virtual IObservable<ClickStreamState> OpenPartySelectionPopup(ClickStreamState state)
        {
            return Observable.Return(state);
        }

        protected virtual IObservable<ClickStreamState> RefreshModel(ClickStreamState state)
        {
            return Observable.Return(state);
        }

        protected virtual IObservable<ClickStreamState> Validate(ClickStreamState state)
        {
            return Observable.Return(state);
        }

        protected IObservable<Unit> CreateQuestCardClickStream(ClickStreamState state)
        {
            // Any step that yields no value ends the chain, so the later steps never run. This
            // happens when the quest is not a battle quest or when an AP check fails.
            return Observable.Return(state)
                .Where(s => s.Quest.QuestType == QuestType.QuestBattle)
                .SelectMany(Validate)
                .SelectMany(GetApData)
                .SelectMany(WarnOnNotEnoughMaxAP)
                .SelectMany(WarnOnNotEnoughAP)
                .DoWithShortLoadingTransition(OpenPartySelectionPopup)
                .SelectMany(RefreshModel)
                .AsUnitObservable();
        }

        private IObservable<ClickStreamState> GetApData(ClickStreamState state)
        {
            // Each value ApModel emits is written onto the same state object before the chain
            // continues.
            return ConsumablePointData.Instance.ApModel.Select(ap =>
            {
                state.AP = ap;
                return state;
            });
        }

        private IObservable<ClickStreamState> WarnOnNotEnoughMaxAP(ClickStreamState state)
        {
            // A quest costing 30 with MaxAP 25 can never be afforded, so the limit popup is shown.
            if (state.Quest.ConsumeApAmount <= state.AP.MaxAP)
            {
                return Observable.Return(state);
            }

            return Observable.Return(state)
                .OpenAndCloseCommonPopup(AP_LIMIT_POPUP_ID)
                .SelectMany(_ => Observable.Empty<ClickStreamState>());
        }

        private IObservable<ClickStreamState> WarnOnNotEnoughAP(ClickStreamState state)
        {
            // With a cost of 30 and AP 20, the shortage transition is bound to the cost of 30, and
            // the chain stops.
            if (state.Quest.ConsumeApAmount <= state.AP.AP)
            {
                return Observable.Return(state);
            }

            var transition = PopupController.Instance.GetTransition<ApShortageTransition>();
            transition.Bind(state.Quest.ConsumeApAmount);
            TransitionController.Instance.Transition(transition);
            return Observable.Empty<ClickStreamState>();
        }

        protected class ClickStreamState
        {
            public IChapter Chapter;
            public Program.Scripts.Domains.Quest.Quest Quest;
            public APModel AP;
        }
    }
}
