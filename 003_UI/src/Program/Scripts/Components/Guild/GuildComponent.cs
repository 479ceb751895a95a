/*
 * Guild create, read, update and dissolve requests go through one lazily created instance over the
 * repository. Guild texts sent to the server are first turned into text IDs by the inspection
 * component. Creating a guild screens only the name. Updating one screens the name, the
 * introduction and the message in a coroutine, then sends the guild together with all three IDs.
 */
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
        /// The create request starts only after a text ID for the name arrives, and it is sent with
        /// that ID.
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
        /// FromCoroutine runs the coroutine below once per subscription, so a caller who never
        /// subscribes triggers no inspection and no update.
        /// </summary>
        public IObservable<UpdateGuildResult> UpdateGuild(IGuild guild)
        {
            return Observable.FromCoroutine<UpdateGuildResult>((observer) => UpdateGuild(observer, guild));
        }

        /// <summary>
        /// Screens the name, the introduction and the message one after another, not in parallel;
        /// each yield waits for its text ID before the next starts. The update is sent with the
        /// three IDs and its server result is passed on.
        /// </summary>
        IEnumerator UpdateGuild(IObserver<UpdateGuildResult> observer, IGuild guild)
        {
            // These empty defaults are always overwritten by the matching yield result before the
            // update is sent.
            string nameTextID = string.Empty;
            string introductionTextID = string.Empty;
            string messageTextID = string.Empty;
            ObservableYieldInstruction<string> nameTextIDYield = Inspection.InspectionComponent.
                    GetTextID(guild.Name, false).ToYieldInstruction();

            yield return nameTextIDYield;
            nameTextID = nameTextIDYield.Result;

            ObservableYieldInstruction<string> introductionTextIDYield = Inspection.InspectionComponent.
                GetTextID(guild.Introduction, false).ToYieldInstruction();

            yield return introductionTextIDYield;
            introductionTextID = introductionTextIDYield.Result;

            ObservableYieldInstruction<string> messageTextIDYield = Inspection.InspectionComponent.
                GetTextID(guild.Message, false).ToYieldInstruction();

            yield return messageTextIDYield;
            messageTextID = messageTextIDYield.Result;

            // The guild object itself is sent along with the three screened IDs, so the texts and
            // their IDs travel together.
            ObservableYieldInstruction<UpdateGuildResult> updateYield =
                _repository.UpdateGuild(guild, nameTextID, introductionTextID, messageTextID).ToYieldInstruction();
            yield return updateYield;
            // The observer receives exactly one value, the server's update result, and then
            // completes.
            observer.OnNext(updateYield.Result);
            observer.OnCompleted();
        }
        
        /// <summary>
        /// The value returned to the caller is the repository's dissolve observable.
        /// </summary>
        public IObservable<DeleteGuildResult> DisoluteGuild()
        {
            _repository.UpdateGuild(new NotJoinGuild(), string.Empty, string.Empty, string.Empty);
            return _repository.DisoluteGuild();
        }

        /// <summary>
        /// guildId is forwarded unchanged to remove the dissolution history entry for that guild.
        /// </summary>
        public IObservable<Unit> DeleteGuildDisolutionHistory(uint guildId)
        {
            return _repository.DeleteGuildDisolutionHistory(guildId);
        }
    }
}
