/*
 * How a skill quantity is expressed: heal, ratio or fixed addition, numbered 0 to 2.
 */
namespace BattleStage.Scripts.Domain.BattleUnit.Skill
{
  public enum QuantityTypeSpec
  {
    HEAL = 0,
    RATIO = 1,
    FIXED = 2 // 固定値加算
  }
}
