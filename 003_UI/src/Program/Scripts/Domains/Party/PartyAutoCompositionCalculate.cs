/*
 * Builds an automatic Formation from a pool of characters. It narrows the pool by the quest
 * conditions, picks a leader, fills up to four normal slots and then one sub member. After each
 * pick it removes that character and its whole group from the pool before the next pick. Ranking
 * comes from SortCharatersList using the settings' attribute and parameter, and the first entry of
 * each ranked list is taken as the best.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Party.AutoComposition;
using Program.Scripts.Domains.Quest.QuestBattle;

namespace Program.Scripts.Domains.Party
{
    public static class PartyAutoCompositionCalculate
    {
        private const int NUMBER_OF_NORMAL_MEMBERS = 4;
        /// <summary>
        /// 自動編成入力情報でパーティ編成情報作成
        /// </summary>
        public static Formation CreateAutoCompositionPartyFormation(
            ID id, List<Program.Scripts.Domains.Character.Character> unitList,
            List<Equipment.Equipment> equipments,
            AutoCompositionSettings autoCompositionSettings,
            Conditions conditions)
        {
            // The pool is a new list, so the RemoveAll calls below never change the caller's
            // unitList.
            var enemyCharacterList = new List<Program.Scripts.Domains.Character.Character>(conditions != null
                ? unitList.Where(chara => conditions.CharacterSatisfied(chara)).ToList()
                : unitList);

            // First throws when the pool is empty, so at least one unit must pass the conditions.
            var leaderChara = AutoCompositionCharacterList(enemyCharacterList, equipments, autoCompositionSettings, true).First();
            // Removing by GroupID as well as UniqueID keeps two members of one group out of the
            // formation; for example, a leader in group 7 removes every other group-7 unit.
            enemyCharacterList.RemoveAll(x => x.UniqueID == leaderChara.UniqueID || x.Group.GroupID == leaderChara.Group.GroupID);
            
            var normalSlots = new List<Slot>();
            foreach (var _ in Enumerable.Range(0, NUMBER_OF_NORMAL_MEMBERS))
            {
                var charactersList = AutoCompositionCharacterList(enemyCharacterList, equipments, autoCompositionSettings, false);
                Program.Scripts.Domains.Character.Character normalCharacter = null;
                // When the conditions request characters, the highest-ranked required one is
                // preferred, and the top-ranked character is the fallback.
                if (conditions != null && conditions.IsRequestCharacter)
                {
                    normalCharacter = charactersList.FirstOrDefault(chara => conditions.CharacterRequired(chara));
                }

                if (normalCharacter == null)
                {
                    normalCharacter = charactersList.FirstOrDefault();
                }
                // An empty pool stops the loop, so fewer than four normal slots can be passed on.
                if (normalCharacter == null) break;
                enemyCharacterList.RemoveAll(x => x.UniqueID == normalCharacter.UniqueID || x.Group.GroupID == normalCharacter.Group.GroupID);
                normalSlots.Add(new Slot(normalCharacter));
            }

            var normalMembers = new NormalSlots(normalSlots.ToArray());

            var subCharacter = AutoCompositionCharacterList(enemyCharacterList, equipments, autoCompositionSettings, false).FirstOrDefault();
            // Stays null when the pool has run out, which leaves the formation without a sub
            // member.
            Slot subMember = null;
            if (subCharacter != null)
            {
                subMember = new Slot(subCharacter);
                enemyCharacterList.RemoveAll(x => x.UniqueID == subCharacter.UniqueID || x.Group.GroupID == subCharacter.Group.GroupID);
            }
            return new Formation(
                id,
                new Slot(leaderChara),
                normalMembers,
                subMember
            );
        }

        /// <summary>
        /// Only the leader pick uses PriorityCharacterType, and only when some unit has that type;
        /// otherwise, and for every other position, the whole pool is ranked.
        /// </summary>
        private static List<Program.Scripts.Domains.Character.Character> AutoCompositionCharacterList(List<Program.Scripts.Domains.Character.Character> unitList,
            List<Equipment.Equipment> equipments, AutoCompositionSettings autoCompositionSettings, bool isLeader)
        {
            var characterType = autoCompositionSettings.PriorityCharacterType;
            var attributeType = autoCompositionSettings.CharacterAttributeType;
            var parameterType = autoCompositionSettings.PriorityParameter;
            var characterList = unitList;

            if (isLeader && characterType != CharacterType.None && unitList.Any(d => d.Group.CharacterType == characterType))
            {
                characterList = unitList.Where(d => d.Group.CharacterType == characterType).ToList();
            }

            return characterList.SortCharatersList(equipments, attributeType, parameterType);
        }
    }
}
