/*
 * Quest group identifier that passes its int straight to the IntValueObject base.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Quest.QuestBattle
{
	public class QuestGroupID : IntValueObject
	{
		public QuestGroupID(int value) : base(value) {}
	}
}
