/*
 * A phase task holds its event type and the operating and target units, and builds the action to
 * run.
 */
using BattleStage.Scripts.Domain.Models;

namespace BattleStage.Scripts.Domain
{
  public interface IPhaseTask
  {
    PhaseTask.PhaseTaskType EventType { get; }
    CharacterUnit OperatorUnit { get; }
    CharacterUnit TargetUnit { get; }

    IAction MakeAction();
  }
}
