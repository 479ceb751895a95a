/*
 * Treats every skill slot except None as an active skill slot.
 */
namespace BattleStage.Scripts.Domain.BattleUnit.Skill
{
	public static class SkillSlotIndexExtention
	{
		public static bool IsActiveSkill(this SkillSlotIndex index)
		{
			return index != SkillSlotIndex.None;
		}
	}
}
