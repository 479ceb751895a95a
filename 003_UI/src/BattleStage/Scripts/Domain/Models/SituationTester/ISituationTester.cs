/*
 * A JSON-configured test that returns true or false for a turn situation.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;


namespace BattleStage.Scripts.Domain.Models.SituationTester
{
  public interface ISituationTester : IJsonInitializable, IDebugDescriptable
  {
    bool Test(TurnSituation situation);
  }
}
