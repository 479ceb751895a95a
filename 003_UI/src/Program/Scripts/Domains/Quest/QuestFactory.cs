/*
 * Turns a quest protobuf into a Quest, choosing episode or battle construction from the type
 * string. Shared ID and Parameter values are built first, and the admission consumes and the body
 * come from the sub-message that matches the type.
 */
using System.Linq;
using Program.Scripts.Domains.Quest.AdmissionConsume;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Domains.Quest.QuestEpisode;
using UniRx;

namespace Program.Scripts.Domains.Quest
{
	public class QuestFactory
	{
		public QuestFactory()
		{
		}

		public static Quest Make(App.Models.Quest protobuf, Difficulity difficulity)
		{
			var id = new ID(protobuf.id);
			var parameter = new Parameter(
			                              protobuf.name,
			                              protobuf.isNew,
			                              protobuf.isCleared
					);
			var admissionConsumes = new System.Collections.Generic.List<IAdmissionConsume>();
			// Only "episode" and "battle" are accepted, matched exactly and case-sensitively. Any
			// other type throws ArgumentOutOfRangeException.
			switch (protobuf.type)
			{
				case "episode":
					// Consumes are read from the episode sub-message, so an episode quest never
					// touches the battle field.
					admissionConsumes = protobuf.episode.admissionConsumes
					                            .Select(AdmissionConsumeFactory.Make)
					                            .ToList();
					QuestEpisode.QuestEpisode questEpisode = QuestEpisodeFactory.Make(protobuf.episode);
					return new Quest(id, parameter, admissionConsumes, questEpisode, difficulity);
				case "battle":
					// Consumes are read from the battle sub-message in the same way.
					admissionConsumes = protobuf.battle.admissionConsumes
					                            .Select(AdmissionConsumeFactory.Make)
					                            .ToList();
					QuestBattle.QuestBattle questBattle = QuestBattleFactory.Make(protobuf.battle);
					return new Quest(id, parameter, admissionConsumes, questBattle, difficulity);
				default:
					throw new System.ArgumentOutOfRangeException();
			}
		}
        [System.Obsolete("不要になったら削除")]
        public static Quest MakeBattleQuestDummy()
        {
            // Builds a battle quest with no admission consumes, so ConsumeApAmount is 0; it uses
            // the Easy difficulty and the dummy battle.
            var id = new ID(0);
	        var parameter = new Parameter(
			        "ga",
			        false,
			        false
		        );
            var admissionConsumes = new System.Collections.Generic.List<IAdmissionConsume>();
			var questBattle = QuestBattle.QuestBattleFactory.MakeDummy();
			return new Quest(id, parameter, admissionConsumes, questBattle, Difficulity.Easy);
        }
	} 
}
