/*
 * Classifies skill effect categories: Damage and Heal are temporal and every other category is
 * persistent, while Positive or Buff count as good states and Negative or Debuff as bad states.
 */
namespace BattleStage.Scripts.Domain.BattleUnit.Skill
{
	public static class CategoryExtensions
	{
		public static bool IsTemporal(this Category category)
		{
			return category == Category.Damage || category == Category.Heal;
		}
		
		public static bool IsPersistent(this Category category)
		{
			return !category.IsTemporal();
		}

		public static bool IsGoodState(this Category category)
		{
			return category == Category.Positive || category == Category.Buff;
		}

		public static bool IsBadState(this Category category)
		{
			return category == Category.Negative || category == Category.Debuff;
		}
	}
}
