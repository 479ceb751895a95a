using System;
using System.Collections;
using Program.Scripts.Components.Inspection;
using Program.Scripts.Domains.Guild;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Guild
{
    public class GuildComponent
    {
        private static GuildComponent _instance;
        private readonly IGuildRepository _repository;

        GuildComponent(IGuildRepository repository)
        {
            _repository = repository;
        }
        
        public static GuildComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new GuildComponent(GuildRepository.GetInstance());
                return _instance;
            }
        }
        
        /// <summary>
        /// Same inspection-then-send order as renaming. The guild is only created with the text ID
        /// returned for the name.
        /// </summary>
        public IObservable<CreateGuildResult> CreateGuild(string name)
        {
            return Inspection.InspectionComponent.GetTextID(name, false)
                .SelectMany(textId => _repository.CreateGuild(name, textId));
        }

        public IObservable<IGuild> GetCurrentGuild()
        {
            return _repository.GetCurrentGuild();
        }

        public IObservable<IGuild> Get(uint guildID)
        {
            return _repository.Get(guildID);
        }

        /// <summary>
        /// Wraps the coroutine so callers get a single result followed by completion.
        /// </summary>
        public IObservable<UpdateGuildResult> UpdateGuild(IGuild guild)
        {
            return Observable.FromCoroutine<UpdateGuildResult>((observer) => UpdateGuild(observer, guild));
        }

        /// <summary>
        /// Runs the three prohibited-word checks one after another, not in parallel. Each yield
        /// waits for its check before the next one starts.
        /// </summary>
        IEnumerator UpdateGuild(IObserver<UpdateGuildResult> observer, IGuild guild)
        {
            string jobTitleListJSON = string.Empty;
            string frameListJSON = string.Empty;
            string activeTimeListJSON = string.Empty;
            ObservableYieldInstruction<string> jobTitleListJSONYield = Inspection.InspectionComponent.
                    GetProhibitedWordInfoListJSON(guild.JobTitleList.ToJSON()).ToYieldInstruction();

            yield return jobTitleListJSONYield;
            jobTitleListJSON = jobTitleListJSONYield.Result;

            ObservableYieldInstruction<string> frameListJSONYield = Inspection.InspectionComponent.
                GetProhibitedWordInfoListJSON(guild.FrameList.ToJSON()).ToYieldInstruction();

            yield return frameListJSONYield;
            frameListJSON = frameListJSONYield.Result;

            ObservableYieldInstruction<string> activeTimeListJSONYield = Inspection.InspectionComponent.
                GetProhibitedWordInfoListJSON(guild.ActiveTimeList.ToJSON()).ToYieldInstruction();

            yield return activeTimeListJSONYield;
            activeTimeListJSON = activeTimeListJSONYield.Result;

            // The repository call's return value is ignored, and the result reports success right
            // after it. It does not wait for any server outcome.
            _repository.UpdateGuild(guild, jobTitleListJSON, frameListJSON, activeTimeListJSON);
            observer.OnNext(new UpdateGuildResult(true));
            observer.OnCompleted();
        }
        
        public IObservable<DeleteGuildResult> DisoluteGuild()
        {
            // Resets the locally held guild to a not-joined state with empty lists before the
            // dissolve request is issued. The reset happens when this method is called, not when
            // the returned stream is subscribed.
            _repository.UpdateGuild(new NotJoinGuild(), string.Empty, string.Empty, string.Empty);
            return _repository.DisoluteGuild();
        }

        public IObservable<Unit> DeleteGuildDisolutionHistory(uint guildId)
        {
            return _repository.DeleteGuildDisolutionHistory(guildId);
        }
    }
}
