/*
 * Models one quest as either an episode or a battle. The constructor that is called sets QuestType
 * and fills only the matching field, so the other one stays null. Name and the new and cleared
 * flags are read from a Parameter copy, and the AP cost is summed again from the admission
 * consumes on each read.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Episode.Scenario;
using Program.Scripts.Domains.Quest.AdmissionConsume;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using Program.Scripts.Domains.Quest.QuestEpisode;

namespace Program.Scripts.Domains.Quest
{
	public class Quest
	{
		private ID _id;
		private Parameter _parameter;
		private QuestEpisode.QuestEpisode _questEpisode;
		private QuestBattle.QuestBattle _questBattle;
		private List<IAdmissionConsume> _admissionConsumes;
		private Difficulity _difficulity;
		
		public Quest(
			ID id,
			Parameter parameter,
			List<IAdmissionConsume> admissionConsumes,
			QuestEpisode.QuestEpisode questEpisode,
			Difficulity difficulity
		)
		{
			_id = id;
			_parameter = parameter;
			_admissionConsumes = admissionConsumes;
			_questEpisode = questEpisode;
			_difficulity = difficulity;
			// The episode constructor leaves _questBattle null, so the battle getters below need a
			// battle quest.
			QuestType = QuestType.Episode;
		}

		public Quest(
			ID id,
			Parameter parameter,
			List<IAdmissionConsume> admissionConsumes,
			QuestBattle.QuestBattle questBattle,
			Difficulity difficulity
		)
		{
			_id = id;
			_parameter = parameter;
			_admissionConsumes = admissionConsumes;
			_questBattle = questBattle;
			_difficulity = difficulity;
			QuestType = QuestType.QuestBattle;
		}
		
		public ID Id
		{
			get
			{
				return _id;
			}
		}
		
		public string Name
		{
			get
			{
				return this._parameter.Name;
			}
		}

		public QuestType QuestType { get; private set; }
		
		public Difficulity Difficulity
		{
			get
			{
				return this._difficulity;
			}
		}

		public int ConsumeApAmount
		{
			get
			{
				// Summed on each read, so an empty list gives 0 AP. Example: two consumes of 5 and
				// 10 AP give 15.
				return _admissionConsumes.Sum(admissionConsume => admissionConsume.GetConsumeAp());
			}
		}
		
		public bool IsBattle()
		{
			return QuestType == QuestType.QuestBattle;
		}

		/// <summary>
		/// Needs an episode quest; on a battle quest _questEpisode is null and this throws.
		/// </summary>
		public Scenario GetScenario()
		{
			return _questEpisode.Scenario;
		}

		public QuestBattle.QuestBattle GetQuestBattle()
		{
			return _questBattle;
		}

		public bool IsNew()
		{
			return _parameter.IsNew;
		}

		public bool IsCleared()
		{
			return _parameter.IsCleared;
		}

		/// <summary>
		/// Needs a battle quest; on an episode quest _questBattle is null.
		/// </summary>
		public List<Achievement> GetAcievements()
		{
		return _questBattle.Achievements;
		}

		/// <summary>
		/// Reads the number through the scenario, so it also needs an episode quest.
		/// </summary>
		public int GetEpisodeNumber()
		{
			return _questEpisode.Scenario.Number;
		}
	}
}
