/*
 * Reads and saves the main tutorial progress. The GET wraps the progress of the first Tutorial
 * message in a TutorialModel. The POST writes the model's progress into the path, so no body is
 * needed.
 */
using System;
using System.Linq;
using App.Models;
using ProtoBuf;
using UniRx;
using Program.Scripts.Components.Communication;
using Tutorial;

namespace Program.Scripts.Infrastructures.Http.Tutorial
{
    public class TutorialHttp : ITutorialHttp
    {
        IApiClient _client;

        const string TUTORIAL_END_POINT = "/tutorial";

        const string TUTORIAL_END_POINT_POST_PATTERN = "/tutorial/progress/update/{0}";

        public TutorialHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        /// <summary>
        /// Only the progress field of the first Tutorial message is kept. An empty response errors
        /// from LINQ First.
        /// </summary>
        public IObservable<TutorialModel> GetTutorial()
        {
            return _client.Get(TUTORIAL_END_POINT).Select((protobuff) => {
                return protobuff.Cast<App.Models.Tutorial>().First();
            }).Select((tutorial) => {
                return new TutorialModel(tutorial.progress);
            }).First();
        }

        /// <summary>
        /// A progress of 5 posts to /tutorial/progress/update/5. The response content is discarded,
        /// and only the first emission is passed on, as a Unit.
        /// </summary>
        public IObservable<UniRx.Unit> PersistTutorial(TutorialModel tutorialModel)
        {
            return _client.Post(string.Format(TUTORIAL_END_POINT_POST_PATTERN, tutorialModel.Progress))
                .AsUnitObservable().First();
        }
    }
}
