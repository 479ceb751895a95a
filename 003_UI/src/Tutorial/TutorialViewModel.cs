/*
 * Holds the state the tutorial views bind to and runs a scenario of tutorial steps.
 * PlayTutorialScenario first picks the steps to play from the tutorial model: none when the
 * tutorial is finished, all on first access, otherwise whatever the resume popup leads to. The
 * chosen steps run one after another. Only if the run is still Playing at the end is it marked
 * Finished and the chat connected. _progress is the flag that the popup handlers write and the
 * scenario pipeline reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Chat;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;

namespace Tutorial
{
    public class TutorialViewModel : ITutorialViewModel
    {
        private static readonly int SKIP_TUTORIAL_POPUP_ID = 9000;
        private static readonly int RESUME_TUTORIAL_POPUP_ID = 9001;

        private IDisposable _skipTutorialDisposable;

        private float _pausedState;
        private Progress _progress;

        public TutorialViewModel(TutorialModel tutorialModel, string userName)
        {
            TutorialModel = tutorialModel;
            UserName = userName;
            GreyFilterViewModel = new GreyFilterViewModel();
            HighlightViewModels = new ReactiveCollection<HighlightViewModel>();
            ArrowIconViewModels = new ReactiveCollection<IArrowIconViewModel>();
            OnPageInAnimationFinished = new Subject<Unit>();
        }

        public delegate IObservable<Unit> PageOutAnimationDelegate();

        public enum Progress
        {
            Cancelled,
            Playing,
            Finished
        }

        public TutorialModel TutorialModel { get; private set; }
        public GreyFilterViewModel GreyFilterViewModel { get; private set; }

        public IReactiveCollection<HighlightViewModel> HighlightViewModels { get; private set; }
        public IReactiveCollection<IArrowIconViewModel> ArrowIconViewModels { get; private set; }

        public ITutorialBattleData BattleData { get; set; }
        public string UserName { get; private set; }
        public BgmData Bgm { get; set; }

        public IObservable<Unit> OnPageInAnimationFinished { get; }

        public PageOutAnimationDelegate PlayPageOutAnimation { get; set; }

        public IObservable<Progress> PlayTutorialScenario(List<TutorialStep> tutorialScenarioData)
        {
            return EvaluateProgress(tutorialScenarioData)
                .Where(_ => _progress == Progress.Playing)
                .SelectMany(tutorialData => tutorialData.Select(step => step.Play(this)).Concat())
                .LastOrDefault()
                .Where(_ => _progress == Progress.Playing)
                .Do(_ => _progress = Progress.Finished)
                .Select(_ =>
                {
                    ChatComponent.Instance.Connect();
                    return _progress;
                })
                .FirstOrDefault();
        }

        /// <summary>
        /// Each call pushes one value to OnPageInAnimationFinished subscribers; the cast holds
        /// because the constructor stores a Subject.
        /// </summary>
        public void NotifyPageAnimationFinished()
        {
            (OnPageInAnimationFinished as Subject<Unit>).OnNext(Unit.Default);
        }

        private IObservable<List<TutorialStep>> EvaluateProgress(List<TutorialStep> tutorialScenarioData)
        {
            if (TutorialModel.IsFinished())
            {
                _progress = Progress.Playing;
                return Observable.Return(new List<TutorialStep>());
            }

            if (TutorialModel.IsFirstAccess())
            {
                _progress = Progress.Playing;
                return Observable.Return(tutorialScenarioData);
            }

            return ShowResumeTutorialPopup(tutorialScenarioData);
        }

        private IObservable<List<TutorialStep>> ShowResumeTutorialPopup(List<TutorialStep> tutorialData)
        {
            // Exactly one of the two filtered streams emits. Button3 resumes from the save point,
            // and any other choice cancels with an empty list. The popup is closed before the list
            // is passed on.
            return OpenPopup(RESUME_TUTORIAL_POPUP_ID)
                .SelectMany(selectType =>
                {
                    var cancelButtonStream = MakeCancelButtonStream(selectType);

                    var skipButtonStream = MakeSkipButtonStream(selectType, tutorialData);

                    return Observable.Merge(cancelButtonStream, skipButtonStream);
                })
                .SelectMany(data =>
                    Observable.FromCoroutine(_unit => PopupController.Instance.Close())
                        .Select(_ => data));
        }

        private IObservable<List<TutorialStep>> MakeCancelButtonStream(SelectType selectType)
        {
            return Observable.Return(selectType)
                .Where(type => type != SelectType.Button3)
                .Select(_ => new List<TutorialStep>())
                .Do(_ => _progress = Progress.Cancelled);
        }

        private IObservable<List<TutorialStep>> MakeSkipButtonStream(SelectType selectType, List<TutorialStep> tutorialData)
        {
            return Observable.Return(selectType)
                .Where(type => type == SelectType.Button3)
                .Select(_ => SkipToSavePoint(tutorialData, TutorialModel.Progress))
                .Do(_ => _progress = Progress.Playing);
        }

        private IObservable<SelectType> OpenPopup(int popupId)
        {
            // OpenCommonPopup runs as a coroutine that yields an observable of the choice, which
            // SelectMany flattens into the selected button.
            return Observable.FromCoroutineValue<IObservable<SelectType>>(() =>
                {
                    return PopupController.Instance.OpenCommonPopup(popupId);
                })
                .SelectMany(x => x);
        }

        /// <summary>
        /// Drops steps until the first one whose first save point action has the saved progress Id.
        /// For example, progress "p2" with steps [none, p1, p2, p3] keeps [p2, p3]. If no step
        /// matches, the result is empty.
        /// </summary>
        private List<TutorialStep> SkipToSavePoint(List<TutorialStep> tutorialData, string progress)
        {
            return tutorialData.SkipWhile(tutorialStep =>
                    tutorialStep.SavePointActions.Count == 0 || tutorialStep.SavePointActions[0].Id != progress)
                .ToList();
        }

        public bool IsOracleAssistButtonDisable
        {
            get
            {
                // True only while the saved progress is exactly "battle_1".
                if (TutorialModel.Progress == "battle_1") return true;
                return false;
            }
        }
    }
}
