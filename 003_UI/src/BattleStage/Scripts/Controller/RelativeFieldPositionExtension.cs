
/*
 * Extension methods on RelativeFieldPosition that mirror a position to the enemy's point of view
 * and test whether a position is on the player's side.
 */
namespace BattleStage.Scripts.Controller
{
	internal static class RelativeFieldPositionExtension
	{
		/// <summary>
		/// 敵のフィールド上の配置を返します。isEnemyにfalseを設定した場合は、何もしません
		/// </summary>
		/// <param name="type"></param>
		/// <param name="isEnemy"></param>
		/// <returns></returns>
		public static RelativeFieldPosition ToEnemyPosition(this RelativeFieldPosition type, bool isEnemy)
		{
			if (!isEnemy)
			{
				return type;
			}

			// Front and Center are swapped between Ally and Enemy, so calling this twice with
			// isEnemy true gives back the starting value.
			switch (type)
			{
				case RelativeFieldPosition.Ally_Front:
					return RelativeFieldPosition.Enemy_Front;
				case RelativeFieldPosition.Enemy_Front:
					return RelativeFieldPosition.Ally_Front;
				case RelativeFieldPosition.Ally_Center:
					return RelativeFieldPosition.Enemy_Center;
				case RelativeFieldPosition.Enemy_Center:
					return RelativeFieldPosition.Ally_Center;
				// Any other value passes through unchanged.
				default:
					return type;
			}
		}

		/// <summary>
		/// プレイヤーのパーティの類型データか否かを調べます
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static bool IsAllyField(this RelativeFieldPosition type)
		{
			return type == RelativeFieldPosition.Ally_Center || type == RelativeFieldPosition.Ally_Front;
		}
	}
}
