/*
 * Gives each battlefield position a StringValue code. The letters don't follow the numbers: A is
 * Field_Center (3) and B is Ally_Front (1).
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Controller {
  public enum RelativeFieldPosition {
    [StringValue(Value = "Target")] Target = 0,
    [StringValue(Value = "B")] Ally_Front = 1,
    [StringValue(Value = "C")] Enemy_Front = 2,
    [StringValue(Value = "A")] Field_Center = 3,
    [StringValue(Value = "D")] Ally_Center = 4,
    [StringValue(Value = "E")] Enemy_Center = 5
  }
}
