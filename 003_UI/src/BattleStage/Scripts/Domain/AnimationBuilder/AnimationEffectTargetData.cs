using System.Collections.Generic;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Models;
using UnityEngine;

namespace BattleStage.Scripts.Domain.AnimationBuilder
{
    /// <summary>
    /// Who acts and on whom for one animation: the operator, its target units and, when set, a
    /// fixed point to move to instead of the target's position.
    /// </summary>
    public class AnimationEffectTargetData
    {
        public AnimationEffectTargetData(Controller.BattleUnit operatorUnit, Vector3 targetPoint)
            : this(operatorUnit, new List<Controller.BattleUnit>(), null, targetPoint)
        {
        }

        public AnimationEffectTargetData(Controller.BattleUnit operatorUnit, List<Controller.BattleUnit> targetList,
            Dictionary<CharacterUnit, DropItem> dropItemMap, Vector3 targetPoint = default(Vector3))
        {
            OperatorUnit = operatorUnit;
            // A null list becomes empty so the reset tasks can walk it without a check.
            TargetList = targetList ?? new List<Controller.BattleUnit>();
            DropItemMap = dropItemMap;
            TargetPoint = targetPoint;
        }

        public Controller.BattleUnit OperatorUnit { get; private set; }

        public List<Controller.BattleUnit> TargetList { get; private set; }

        public Dictionary<CharacterUnit, DropItem> DropItemMap { get; private set; }

        /// <summary>
        /// Vector3.zero means "no fixed point": the attack then moves to the slot's field position.
        /// </summary>
        public Vector3 TargetPoint { get; private set; }
    }
}
