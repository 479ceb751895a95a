/*
 * Builds a QuestBattle from its protobuf by mapping the enums by name and leaving achievements and
 * conditions to their own factories.
 */
using System;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;

namespace Program.Scripts.Domains.Quest.QuestBattle
{
	public static class QuestBattleFactory
	{
		public static QuestBattle Make(App.Models.QuestBattle protobuf)
		{
			// Matches by name, ignoring case: the protobuf enum's text must equal a QuestMana
			// member name, or Enum.Parse throws ArgumentException.
			var questMana = (QuestMana)Enum.Parse(typeof(QuestMana), protobuf.questMana.type.ToString(), true);
			var recommendedMana = (BattleStage.Scripts.Domain.BattleUnit.Element)Enum.Parse(typeof(BattleStage.Scripts.Domain.BattleUnit.Element), protobuf.recommendedMana.type.ToString(), true);
			// Achievements keep the protobuf's order; conditions are read from the same battle
			// message.
			return new QuestBattle(
				new ID(protobuf.battleId),
				new Parameter(questMana, recommendedMana),
				protobuf.achievements.Select(AchievementFactory.Make).ToList(),
				new QuestGroupID(protobuf.questGroupID),
				ConditionsFactory.Make(protobuf)
			);
		}

		[Obsolete("不要になったら削除")]
		public static QuestBattle MakeDummy()
		{
			var id = new ID(0);
			var parameter = new Parameter(QuestMana.WHITE, BattleStage.Scripts.Domain.BattleUnit.Element.BLACK);
			var achievements = new System.Collections.Generic.List<Achievement.Achievement>{Achievement.Achievement.GetDummyData(0),Achievement.Achievement.GetDummyData(0),Achievement.Achievement.GetDummyData(0)};
            // All-null conditions make CanChallange and IsRequestCharacter true and
            // CharacterRequired false.
            var conditions = new Conditions(null, null, null);

			return new QuestBattle(id, parameter, achievements, null, conditions);
		}
	}
}
