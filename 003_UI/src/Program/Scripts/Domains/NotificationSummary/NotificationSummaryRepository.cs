/*
 * Fetches the notification summary from the API and maps the first protobuf message into a
 * NotificationSummary.
 */
using System;
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.NotificationSummary
{
    public class NotificationSummaryRepository : INotificationSummaryRepository
    {
        private readonly IApiClient _apiClient;

        public NotificationSummaryRepository(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public IObservable<NotificationSummary> GetNotificationSummary()
        {
            // First completes the stream after one summary, so every subscription makes a single
            // request; if the request completes with no value, First reports an error.
            return _apiClient.Get("/notification_summary")
                .Select(MakeByProtobufs)
                .First();
        }

        /// <summary>
        /// An empty response maps to null, so subscribers must handle a null summary. Otherwise
        /// only element 0 is read, and it must be an App.Models.NotificationSummary or the cast
        /// throws.
        /// </summary>
        private static NotificationSummary MakeByProtobufs(IList<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count < 1)
            {
                return null;
            }

            var notificationSummary = (App.Models.NotificationSummary) protobufs[0];
            return NotificationSummary.Make(
                notificationSummary.receivablePresent,
                notificationSummary.unReadChat,
                notificationSummary.receivableGuildQuestWeeklyReward,
                notificationSummary.achievedButNoRewardReceiveNotBeginner,
                notificationSummary.achievedButNoRewardReceiveBeginner,
                notificationSummary.friendRequestIsComming,
                notificationSummary.receivableCheer,
                notificationSummary.receivableActivationSphereReward,
                notificationSummary.eventInSession,
                notificationSummary.hasNewEpisode

            );
        }
    }
}
