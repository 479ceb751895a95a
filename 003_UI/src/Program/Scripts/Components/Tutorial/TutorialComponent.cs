/*
 * Fronts the tutorial repository: GetTutorial and PersistTutorial pass straight through, and
 * PersistTutorial also reports a tutorial clear through AdjustController when the saved model is
 * finished.
 */
using Program.Scripts.Domains.Tutorial;
using Program.Scripts.Utils;
using Tutorial;
using UniRx;


namespace Program.Scripts.Components.Tutorial
{
    public class TutorialComponent
    {
        private static TutorialComponent _instance;

        private ITutorialRepository _repository;


        public TutorialComponent(ITutorialRepository repository)
        {
            _repository = repository;
        }


        /// <summary>
        /// Created lazily on first access over TutorialRepository's instance; the public
        /// constructor lets other code build one over a different repository.
        /// </summary>
        public static TutorialComponent Instance
        {
            get
            {
                return _instance ?? (_instance =
                           new TutorialComponent(TutorialRepository.GetInstance()));
            }
        }

        public IObservable<TutorialModel> GetTutorial()
        {
            return _repository.GetTutorial();
        }

        public IObservable<Unit> PersistTutorial(TutorialModel tutorialModel)
        {
            // Read before the save starts, so whether the clear event is tracked depends on the
            // model's state at call time.
            var isFinished = tutorialModel.IsFinished();
            return _repository.PersistTutorial(tutorialModel).DoWhere(_ => isFinished, _ =>
            {
                AdjustController.TrackTutorialClearEvent();
            });
        }
    }
}
