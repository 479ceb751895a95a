/*
 * Holds the badge flags from one notification-summary response, each wrapped in a
 * BoolReactiveProperty. Most flags are offered both as a plain bool getter and as an observable
 * that emits the current value on subscribe. The beginner reward flag is offered only as an
 * observable. The friend flags live in a nested Friend object. No member of this class changes a
 * value after construction. Make is the entry point used by the repository: it turns ten flat
 * flags into the nine constructor arguments by folding the two friend flags into a Friend.
 */
using System;
using App.Models;
using UniRx;

namespace Program.Scripts.Domains.NotificationSummary
{
    public class NotificationSummary
    {
        private readonly UniRx.BoolReactiveProperty _existsReceivablePresent;
        private readonly UniRx.BoolReactiveProperty _existsUnReadChat;
        private readonly UniRx.BoolReactiveProperty _existsReceivableGuildQuestWeeklyReward;
        private readonly UniRx.BoolReactiveProperty _existsAchievedButNoRewardReceive;
        private readonly UniRx.BoolReactiveProperty _existsAchievedButNoRewardReceiveBeginner;
        private readonly UniRx.BoolReactiveProperty _hasNewEpisode;
        private readonly UniRx.BoolReactiveProperty _existsReceivableActivationSphereReward;
        private readonly UniRx.BoolReactiveProperty _eventInSession;

        /// <summary>
        /// The argument order differs from the field order: friend comes between the beginner flag
        /// and the activation-sphere flag, and hasNewEpisode comes last.
        /// </summary>
        public NotificationSummary(bool existsReceivablePresent,
            bool existsUnReadChat,
            bool existsReceivableGuildQuestWeeklyReward,
            bool existsAchievedButNoRewardReceive,
            bool existsAchievedButNoRewardReceiveBeginner,
            Domains.NotificationSummary.Friend.Friend friend,
            bool existsReceivableActivationSphereReward,
            bool eventInSession,
            bool hasNewEpisode)
        {
            _existsReceivablePresent = new UniRx.BoolReactiveProperty(existsReceivablePresent);
            _existsUnReadChat = new UniRx.BoolReactiveProperty(existsUnReadChat);
            _existsReceivableGuildQuestWeeklyReward =
                new UniRx.BoolReactiveProperty(existsReceivableGuildQuestWeeklyReward);
            _existsAchievedButNoRewardReceive = new UniRx.BoolReactiveProperty(existsAchievedButNoRewardReceive);
            _existsAchievedButNoRewardReceiveBeginner =
                new UniRx.BoolReactiveProperty(existsAchievedButNoRewardReceiveBeginner);
            Friend = friend;
            _existsReceivableActivationSphereReward =
                new UniRx.BoolReactiveProperty(existsReceivableActivationSphereReward);
            _eventInSession = new UniRx.BoolReactiveProperty(eventInSession);
            _hasNewEpisode = new UniRx.BoolReactiveProperty(hasNewEpisode);
        }

        public bool ExistsReceivablePresent()
        {
            return _existsReceivablePresent.Value;
        }

        public IObservable<bool> OnExistsReceivablePresent()
        {
            return _existsReceivablePresent;
        }

        public bool ExistsUnReadChat()
        {
            return _existsUnReadChat.Value;
        }

        public IObservable<bool> OnExistsUnReadChat()
        {
            return _existsUnReadChat;
        }

        public bool ExistsReceivableGuildQuestWeeklyReward()
        {
            return _existsReceivableGuildQuestWeeklyReward.Value;
        }

        public IObservable<bool> OnExistsReceivableGuildQuestWeeklyReward()
        {
            return _existsReceivableGuildQuestWeeklyReward;
        }

        public bool ExistsAchievedButNoRewardReceive()
        {
            return _existsAchievedButNoRewardReceive.Value;
        }

        public IObservable<bool> OnExistsAchievedButNoRewardReceive()
        {
            return _existsAchievedButNoRewardReceive;
        }

        /// <summary>
        /// Only the beginner variant has no plain bool getter, so callers must subscribe to read
        /// it.
        /// </summary>
        public IObservable<bool> OnExistsAchievedButNoRewardReceiveBeginner()
        {
            return _existsAchievedButNoRewardReceiveBeginner;
        }
        /// <summary>
        /// Reads the new-episode flag; the unread-story name maps to hasNewEpisode.
        /// </summary>
        public bool ExistsUnReadStory()
        {
            return _hasNewEpisode.Value;
        }
        public IObservable<bool> OnExistsUnReadStory()
        {
            return _hasNewEpisode;
        }

        public Domains.NotificationSummary.Friend.Friend Friend { get; }

        public bool ExistsReceivableActivationSphereReward()
        {
            return _existsReceivableActivationSphereReward.Value;
        }

        public IObservable<bool> OnExistsReceivableActivationSphereReward()
        {
            return _existsReceivableActivationSphereReward;
        }

        /// <summary>
        /// Reads the same flag that OnEventInSession emits.
        /// </summary>
        public bool EventQuestInSession()
        {
            return _eventInSession.Value;
        }

        public IObservable<bool> OnEventInSession()
        {
            return _eventInSession;
        }

        /// <summary>
        /// Takes the friend request and cheer flags in place of a ready-made Friend, so callers can
        /// pass server fields straight through.
        /// </summary>
        public static NotificationSummary Make(bool existsReceivablePresent,
            bool existsUnReadChat,
            bool existsReceivableGuildQuestWeeklyReward,
            bool existsAchievedButNoRewardReceive,
            bool existsAchievedButNoRewardReceiveBeginner,
            bool friendRequestIsComming,
            bool existsReceivableCheer,
            bool existsReceivableActivationSphereReward,
            bool eventInSession,
            bool hasNewEpisode)
        {
            var friend = new Domains.NotificationSummary.Friend.Friend(friendRequestIsComming, existsReceivableCheer);

            return new NotificationSummary(
                existsReceivablePresent,
                existsUnReadChat,
                existsReceivableGuildQuestWeeklyReward,
                existsAchievedButNoRewardReceive,
                existsAchievedButNoRewardReceiveBeginner,
                friend,
                existsReceivableActivationSphereReward,
                eventInSession,
                hasNewEpisode
                );
        }
    }
}
