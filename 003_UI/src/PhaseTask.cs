/*
 * Holds one battle task, made of a type plus operator and target units, and turns it into the
 * matching IAction when MakeAction is called.
 */
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Models;

public class PhaseTask : IPhaseTask
{
	/// <summary>
	/// イベントの種別
	/// </summary>
	public enum PhaseTaskType
	{
		SUB_UNIT,
		BURST,
		COUNTERATTACK,
		ADDITIONALATTACK,
		SUDDEN_ATTACK,
		SKILL,
		INTERVAL
	}

	public PhaseTask(PhaseTaskType type, CharacterUnit operatorUnit, CharacterUnit targetUnit)
	{
		EventType = type;
		OperatorUnit = operatorUnit;
		TargetUnit = targetUnit;
	}

	public PhaseTaskType EventType { get; private set; }

	public CharacterUnit OperatorUnit { get; private set; }

	public CharacterUnit TargetUnit { get; private set; }

	public IAction MakeAction()
	{
		IAction action = null;

		// targetUnit here is the operator, so burst and sub-unit join act on OperatorUnit. Only
		// the counterattack uses TargetUnit.
		var targetUnit = OperatorUnit;

		// INTERVAL has no case, so MakeAction returns null for it.
		switch (EventType)
		{
			case PhaseTaskType.SUDDEN_ATTACK:
				action = new ActionSuddenAttack(OperatorUnit);
				break;
			case PhaseTaskType.SKILL:
				action = new ActionSkill(OperatorUnit);
				break;
			case PhaseTaskType.BURST:
				// Burst uses the operator's own party: the enemy party for enemy units and the
				// player party otherwise.
				var team = OperatorUnit.IsEnemy ? (Party)ModelRoot.Instance.EnemyParty : ModelRoot.Instance.PlayerParty;
				action = new ActionBurst(targetUnit, team);
				break;
			case PhaseTaskType.COUNTERATTACK:
				action = new ActionCounterattack(OperatorUnit, TargetUnit);
				break;
			case PhaseTaskType.ADDITIONALATTACK:
				action = new ActionAdditionalAttack(OperatorUnit);
				break;
			case PhaseTaskType.SUB_UNIT:
				action = new ActionJoinSubUnit(targetUnit);
				break;
		}

		return action;
	}
}
