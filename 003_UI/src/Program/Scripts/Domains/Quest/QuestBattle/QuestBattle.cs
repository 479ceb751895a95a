/*
 * Models the battle side of a quest: a fixed ID, mana settings, a group and achievements, plus a
 * Conditions value that can be swapped. Conditions methods return new instances, so changes here
 * replace the whole Conditions reference.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains.Quest.QuestBattle
{
    public class QuestBattle
    {
        /// <summary> バトルBiD </summary>
        private readonly ID _id;

        /// <summary> バトルの基本パラメータ </summary>
        private readonly Parameter _parameter;

        public QuestBattle(ID id, Parameter parameter, List<Achievement.Achievement> achievements, QuestGroupID questGroupId, Conditions conditions)
        {
            _id = id;
            _parameter = parameter;
            // The achievement list is stored without copying, so later changes through the
            // caller's reference show up here.
            Achievements = achievements;
            // May be null; the dummy factory passes null.
            QuestGroupId = questGroupId;
            Conditions = conditions;
        }

        public QuestMana QuestMana
        {
            get { return _parameter.QuestMana; }
        }

        /// <summary> 推奨Mana属性 </summary>
        public BattleStage.Scripts.Domain.BattleUnit.Element RecommendedMana
        {
            get { return _parameter.RecommendedMana; }
        }

        /// <summary> BID </summary>
        public ID ID
        {
            get { return _id; }
        }

        /// <summary> クエストGROUPID </summary>
        public QuestGroupID QuestGroupId { get; private set; }

        /// <summary> 課題リスト </summary>
        public List<Achievement.Achievement> Achievements { get; private set; }

        /// <summary> チャレンジ条件 </summary>
        public Conditions Conditions { get; private set; }

        /// <summary>
        /// Replaces the whole Conditions; code still holding the old instance keeps its old values.
        /// </summary>
        public void UpdateConditions(Conditions conditions)
        {
            Conditions = conditions;
        }

        public void AddChallengeCount()
        {
            // Conditions.AddChallengeCount returns a new instance, or the same one when there is
            // no challenge limit, so the result has to be stored back here.
            Conditions = Conditions.AddChallengeCount();
        }
    }
}
