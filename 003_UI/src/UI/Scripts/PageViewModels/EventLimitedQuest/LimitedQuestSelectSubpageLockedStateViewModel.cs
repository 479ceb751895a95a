/*
 * Locked-state form of the limited-quest select subpage: it fills the shared fields from the event
 * info, then adds an unlock button and a timer.
 */
using System;
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Utils;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestSelectSubpageLockedStateViewModel : LimitedQuestSelectSubpageViewModel, ILimitedQuestSelectSubpageViewModel
    {
        public LimitedQuestSelectSubpageLockedStateViewModel(EventLimitedQuestInfo eventInfo)
            : base(eventInfo.EventID)
        {
            UpdateBase(eventInfo);
            // GetTransition is called here in the constructor, because Observable.Return takes an
            // evaluated value. When the button runs, the popup transition is bound to the quest
            // key and started, and WarnOnEventPlayPeriodOver runs only after that.
            UnlockButton = new ButtonViewModel(Observable.Return(PopupController.Instance.GetTransition<LimitedQuestOpenConfirmTransition>())
                                                              .Do(transition => transition.Bind(eventInfo.EventQuestKey))
                                                              .Do(TransitionController.Instance.Transition)
                                                              .Do(_ => WarnOnEventPlayPeriodOver(eventInfo)).AsUnitObservable(),
                                               true,
                                               true
                                              );
            // The timer gets an empty update stream, the current local time and a false flag.
            TimerToLock = new TimerViewModel(Observable.Empty<Unit>(), new UnixTime(DateTime.Now), false);
        }
    }
}
