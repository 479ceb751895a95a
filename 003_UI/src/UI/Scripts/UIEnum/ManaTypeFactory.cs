/*
 * Converts a battle-domain Element into the UI ManaType by matching names. The six named elements
 * map directly and anything else falls back to Normal, so the result is always one of these six.
 */
namespace UI.Scripts.UIEnum
{
 	public class ManaTypeFactory
 	{
 		public static ManaType Cast(BattleStage.Scripts.Domain.BattleUnit.Element element)
 		{
 			switch (element)
 			{
                 case BattleStage.Scripts.Domain.BattleUnit.Element.RED:
                     return ManaType.Red;
                 case BattleStage.Scripts.Domain.BattleUnit.Element.BLUE:
                     return ManaType.Blue;
                 case BattleStage.Scripts.Domain.BattleUnit.Element.GREEN:
                     return ManaType.Green;
                 case BattleStage.Scripts.Domain.BattleUnit.Element.WHITE:
                     return ManaType.White;
                 case BattleStage.Scripts.Domain.BattleUnit.Element.BLACK:
                     return ManaType.Black;
                 case BattleStage.Scripts.Domain.BattleUnit.Element.NORMAL:
                     return ManaType.Normal;
                 // Unknown elements get the same result as NORMAL, whereas ToResourceID returns
                 // null for unknown values.
                 default:
                     return ManaType.Normal;
 			}
 		}
	}
}
