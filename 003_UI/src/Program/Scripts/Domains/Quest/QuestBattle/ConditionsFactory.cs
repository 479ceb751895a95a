/*
 * Turns a battle protobuf into Conditions. Admission entries are first split into include and
 * exclude group lists, each wrapped in an AdmissionCondition. The challenge and open-time limits
 * are then copied only when the protobuf carries them.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Quest.QuestBattle.AdmissionCondition;
using Program.Scripts.Domains.Quest.QuestBattle.LimitCondition;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Domains.Quest.QuestBattle
{
    public static class ConditionsFactory
    {
        public static Conditions Make(App.Models.QuestBattle protobuf)
        {
            var groupExclude = new List<GroupID>();
            var groupInclude = new List<GroupID>();

            // Only the exact type string "characterInclude" goes to the include list. Every other
            // type, including an unknown one, is treated as an exclude.
            protobuf.admissionConditions.ForEach(
                condition =>
                {
                    switch (condition.type)
                    {
                        case "characterInclude":
                            groupInclude.Add(new GroupID((int)condition.id));
                            break;
                        default:
                            groupExclude.Add(new GroupID((int)condition.id));
                            break;
                    }
                }
            );

            // 条件が無い場合も空の条件リストを作成
            var admissionCondition = new List<AdmissionCondition.AdmissionCondition>
            {
                new AdmissionCondition.AdmissionCondition(new CharacterExclude(groupExclude)),
                new AdmissionCondition.AdmissionCondition(new CharacterInclude(groupInclude)),
            };
            
            // 挑戦回数制限
            ChallengeLimit challengeLimit = null;
            // An absent limit stays null, which Conditions reads as no challenge limit.
            if (!protobuf.challengeLimit.IsObjectNull())
            {
                // Counts are copied as they are; a maxCount of 0 later reads as unlimited in
                // ChallengeLimit.CanChallenge.
                challengeLimit = new ChallengeLimit(protobuf.challengeLimit.currentCount, protobuf.challengeLimit.maxCount);
            }

            // 何時空き時間制限
            OpenTimeLimit openTimeLimit = null;
            if (!protobuf.openTimeLimit.IsObjectNull())
            {
                // The key is passed through by number as the limit's KeyType (None, Normal, Extra
                // line up; the wire's EventLimitedQuest keys have no member here).
                var key = (Item.QuestOpenItem.KeyType) protobuf.openTimeLimit.openKey;

                // Remaining seconds become TimeSpans, which the constructor anchors to the current
                // time, and 0 seconds means no time. Example: nextStartRemainSeconds 90 gives a
                // start 90 seconds from now, and endRemainSeconds 0 gives no end.
                openTimeLimit =
                    new OpenTimeLimit(
                        new TimeSpan(0,0,(int)protobuf.openTimeLimit.nextStartRemainSeconds),
                        new TimeSpan(0,0,(int)protobuf.openTimeLimit.endRemainSeconds),
                        protobuf.openTimeLimit.isOpen,
                        key);
            }

            return new Conditions(
                admissionCondition,
                challengeLimit,
                openTimeLimit);
        }
    }
}
