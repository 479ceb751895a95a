/*
 * Groups the quests of one difficulty with their achievement and clear rates and a completion
 * present, all set once in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Episode;
using Program.Scripts.Domains.Present.PresentContent;
using Program.Scripts.Domains.World.Chapter;

namespace Program.Scripts.Domains.Quest
{
	public class QuestCollection
	{
		public Difficulity Difficulity { get; private set; }
			
		public List<Quest> QuestList { get; private set; }

		public int AchievementRate { get; private set;}

		public int CleardRate { get ;private set;}

		public PresentContent CompletePresent { get; private set; }

		public QuestCollection(Difficulity difficulity, List<Quest> questList, int achievementRate, int cleardRate,
			PresentContent present)
		{
			Difficulity = difficulity;
			QuestList = questList;
			AchievementRate = achievementRate;
			CleardRate = cleardRate;
			CompletePresent = present;
		}

		public bool HasUnclearQuest()
		{
			// True when any quest is not cleared; an empty list gives false.
			return QuestList.Any(quest =>  quest.IsCleared() == false);
		}
	}
}
