/*
 * Bundles a battle's entry conditions with optional challenge-count and open-time limits, and
 * answers whether a character or the player may enter. A null admission list means there are no
 * character rules, and a null limit means that limit does not apply. Clone and AddChallengeCount
 * return new instances that share the same admission list, so QuestBattle stores the result in
 * place of the old one.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Quest.QuestBattle.AdmissionCondition;
using Program.Scripts.Domains.Quest.QuestBattle.LimitCondition;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Quest.QuestBattle
{
    public class Conditions
    {
        /// <summary>
        /// May be null, as the dummy battle shows; each check below returns a fixed value when it
        /// is null.
        /// </summary>
        public readonly List<AdmissionCondition.AdmissionCondition> AdmissionConditions;
        
        public Conditions(
            List<AdmissionCondition.AdmissionCondition> admissionConditions,
            ChallengeLimit challengeLimit,
            OpenTimeLimit openTimeLimit)
        {
            AdmissionConditions = admissionConditions;
            ChallengeLimit = challengeLimit;
            OpenTimeLimit = openTimeLimit;
        }

        public ChallengeLimit ChallengeLimit { get; private set; }

        public OpenTimeLimit OpenTimeLimit { get; private set; }
        
        /// <summary>
        /// 入場条件にクエストを受けることができるキャラが指定されているか
        /// </summary>
        public bool IsRequestCharacter
        {
            get
            {
                // A null list is reported as true.
                if (AdmissionConditions == null) return true;

                // ConditionsFactory always adds an include condition, even one with an empty group
                // list, so factory-built instances also return true.
                return AdmissionConditions.Any(d => d.GetConditionType == CharacterConditionType.CharacterInclude);
            }
        }

        /// <summary>
        /// 入場条件に必須の条件があるか
        /// </summary>
        public bool CharacterRequired(Character.Character character)
        {
            if (AdmissionConditions == null) return false;

            // Starts false and turns true when any include condition accepts the group. An include
            // with an empty list accepts every group, so it counts.
            bool isSatisfy = false;
            AdmissionConditions.ForEach(d =>
            {
                if (d.GetConditionType == CharacterConditionType.CharacterInclude && d.IsSatisfy(character.Group.GroupID))
                {
                    isSatisfy = true;
                }
            });

            return isSatisfy;
        }

        /// <summary>
        /// 入場条件全て満たしているかを判定する
        /// </summary>
        public bool CharacterSatisfied(Character.Character character)
        {
            if (AdmissionConditions == null)
                return true;

            // Only exclude conditions are checked here; include conditions are handled by
            // CharacterRequired. One exclude that rejects the group is enough to make the result
            // false.
            bool isSatisfy = true;
            AdmissionConditions.ForEach(d =>
            {
                if (d.GetConditionType == CharacterConditionType.CharacterExclude && !d.IsSatisfy(character.Group.GroupID))
                {
                    isSatisfy = false;
                }
            });

            return isSatisfy;
        }

        public bool HasChallangeLimit
        {
            get { return ChallengeLimit != null; }
        }

        public bool HasOpenTimeLimit
        {
            get { return OpenTimeLimit != null; }
        }

        /// <summary>
        /// 挑戦回数・挑戦可能な開放時間を満たしているか
        /// </summary>
        public bool CanChallange()
        {
            // Each limit that is present must allow a challenge, and an absent limit passes.
            // Example: a 3 of 3 challenge limit fails even while the open time allows entry.
            if (!HasChallangeLimit && !HasOpenTimeLimit)
            {
                return true;
            }

            if (!HasChallangeLimit)
            {
                return OpenTimeLimit.CanChallenge;
            }

            if (!HasOpenTimeLimit)
            {
                return ChallengeLimit.CanChallenge;
            }

            return ChallengeLimit.CanChallenge && OpenTimeLimit.CanChallenge;
        }

        /// <summary>
        /// クローンを作成します
        /// </summary>
        public Conditions Clone()
        {
            // Shallow copy that shares the same list and limit objects.
            return new Conditions(AdmissionConditions, ChallengeLimit, OpenTimeLimit);
        }
        
        /// <summary>
        /// チャレンジ回数を 1 増やし新しいインスタンスを返します
        /// </summary>
        public Conditions AddChallengeCount()
        {
            // Without a challenge limit there is nothing to count, so this same instance comes
            // back.
            if (!HasChallangeLimit)
            {
                return this;
            }

            // AddCount builds a new ChallengeLimit, so this instance keeps its old count.
            var updated = ChallengeLimit.AddCount();
            
            return new Conditions(AdmissionConditions, updated, OpenTimeLimit);
        }
    }
}
