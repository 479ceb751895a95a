/*
 * Keeps one shared, observable Conditions value for each quest group, so views can follow a
 * quest's challenge and opening-time limits. A chapter refresh pushes the conditions of limited
 * battle quests into per-group reactive properties. Either the indexer or a refresh creates a
 * group's property the first time it is touched, so subscribers and updates share the same
 * instance. Opening a quest with a key widens the group's open time limit for thirty minutes and
 * starts a timer that puts the saved conditions back. Pending timers are tracked per group, so a
 * newer key use cancels the older one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Quest;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Domains.World.Chapter;
using UniRx;

namespace Program.Scripts.Domains.MyData
{
    public class QuestCondition
    {
        /// <summary>
        /// Holds one property per group; an entry is created once and never replaced, so earlier
        /// subscriptions keep receiving every later Value.
        /// </summary>
        private readonly Dictionary<QuestGroupID, ReactiveProperty<Conditions>> _questBattleConditionMap =
            new Dictionary<QuestGroupID, ReactiveProperty<Conditions>>();

        /// <summary>
        /// Holds the pending restore timers started by OpenKeyProcess, at most one per group.
        /// </summary>
        private readonly Dictionary<QuestGroupID, IDisposable> _disposablesMap =
            new Dictionary<QuestGroupID, IDisposable>();

        /// <summary>
        /// Serves both as the width of the key-opened window and as the delay before the original
        /// conditions are restored.
        /// </summary>
        private readonly TimeSpan QUEST_OPEN_SPAN_BY_KEY = TimeSpan.FromMinutes(30);

        private static readonly QuestCondition _singleInstance = new QuestCondition();

        private QuestCondition()
        {
        }

        public static QuestCondition Instance => _singleInstance;

        /// <summary>
        /// Creates a property holding the default value when the group is unknown, so a view can
        /// subscribe before any refresh has run.
        /// </summary>
        public IReadOnlyReactiveProperty<Conditions> this[QuestGroupID id]
        {
            get
            {
                if (!_questBattleConditionMap.TryGetValue(id, out ReactiveProperty<Conditions> property))
                {
                    _questBattleConditionMap[id] = new ReactiveProperty<Conditions>();
                }

                return _questBattleConditionMap[id];
            }
        }

        public void ReflesheQuestConditions(Chapter chapter)
        {
            var easyBattles =
                chapter.EasyCollection.QuestList.Where(x => x.IsBattle()).Select(x => x.GetQuestBattle());
            var normalBattles =
                chapter.NormalCollection.QuestList.Where(x => x.IsBattle()).Select(x => x.GetQuestBattle());
            var hardBattles =
                chapter.HardCollection.QuestList.Where(x => x.IsBattle()).Select(x => x.GetQuestBattle());
            // Gathers battle quests from all three difficulty collections and keeps only those
            // with a challenge limit or an opening-time limit.
            var limitedQuest =
                easyBattles.Concat(normalBattles).Concat(hardBattles)
                    .Where(x => x.Conditions.HasChallangeLimit || x.Conditions.HasOpenTimeLimit);

            var grouped = limitedQuest.GroupBy(x => x.QuestGroupId);

            foreach (var groups in grouped)
            {
                // Only the first battle of each group is read, and its conditions stand for the
                // whole group; for example, three limited battles in group G give a single update
                // for G.
                var battle = groups.FirstOrDefault();
                if (battle == null)
                    return;

                RefleshCondtion(battle.QuestGroupId, battle.Conditions);
            }
        }

        public void RefleshCondtion(QuestGroupID questGroupId, Conditions conditions)
        {
            if (!_questBattleConditionMap.TryGetValue(questGroupId, out ReactiveProperty<Conditions> property))
            {
                _questBattleConditionMap[questGroupId] = new ReactiveProperty<Conditions>();
            }

            // Assigning Value is what notifies subscribers of the property handed out by the
            // indexer.
            _questBattleConditionMap[questGroupId].Value = conditions;
        }

        public IObservable<Unit> OpenQuestByKey(QuestGroupID questGroupId)
        {
            // Do runs the local update only while the returned observable is subscribed and the
            // key request emits; if the request fails, nothing changes locally.
            return QuestComponent.Instance.OpenQuestByKey(questGroupId).Do(_ => { OpenKeyProcess(questGroupId); });
        }

        private void OpenKeyProcess(QuestGroupID questGroupId)
        {
            // Cancels any pending restore for this group, so only the newest timer runs.
            if (_disposablesMap.TryGetValue(questGroupId, out IDisposable disposable))
            {
                disposable.Dispose();
                _disposablesMap.Remove(questGroupId);
            }

            // Requires the group to have a property that already holds non-null conditions; this
            // clone is the value put back when the timer fires.
            var conditions = _questBattleConditionMap[questGroupId].Value.Clone();
            var openTImeLimit = conditions.OpenTimeLimit.OpenForTimeSpan(QUEST_OPEN_SPAN_BY_KEY);
            _questBattleConditionMap[questGroupId].Value = new Conditions(conditions.AdmissionConditions,
                conditions.ChallengeLimit,
                openTImeLimit);

            // The callback runs thirty minutes later, by which time disposable holds this
            // subscription, so the callback disposes and unregisters its own timer.
            disposable = Observable.Timer(QUEST_OPEN_SPAN_BY_KEY).Subscribe(x =>
            {
                disposable.Dispose();
                _disposablesMap.Remove(questGroupId);
                _questBattleConditionMap[questGroupId].Value = conditions;
            });
            _disposablesMap[questGroupId] = disposable;
        }
    }
}
