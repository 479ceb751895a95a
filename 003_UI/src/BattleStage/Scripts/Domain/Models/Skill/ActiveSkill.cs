/*
 * Tracks the recast (cooldown) of one equipped skill in turns. It stores the absolute turn at
 * which the skill becomes usable again, and ReadyToUse and RecastTurnNum compare that turn with
 * the director's current turn. Freezing records the turn it started. While frozen the skill is not
 * ready and the remaining count is measured from the freeze turn, and unfreezing pushes the
 * available turn forward by that remainder. DoCastTurn starts a new recast after use and pushes
 * the new remaining count to subscribers of RecastTurnAsObservable.
 */
using System;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    [Serializable]
    public class ActiveSkill
    {
        [UnityEngine.SerializeField, UnityEngine.Header("スキルの情報")]
        private ISkillMaster _skill;
        private int _nextAvailableTurn;

        // オブザーバー
        private Subject<int> _recastTurnObservable;

        /// <summary>
        /// A freeze turn above this value means frozen, so a freeze recorded at turn 0 or earlier
        /// reads as not frozen.
        /// </summary>
        private const int NOT_FREEZED_TURN = 0;
        private int _recastTurnFreezedAt;
        private readonly SkillSlotIndex _slotIndex;

        public ActiveSkill(ISkillMaster skill, SkillSlotIndex slotIndex)
        {
            _slotIndex = slotIndex;
            _skill = skill;
            _recastTurnObservable = new Subject<int>();
            // Starting at turn 0 makes the skill ready on any current turn of 0 or more.
            _nextAvailableTurn = 0;
        }


        public ISkillMaster Skill
        {
            get { return _skill; }
        }

        public virtual bool IsBasicSkill
        {
            get { return false; }
        }

        /// <summary>
        /// スキルが使用可能かどうかを返します
        /// </summary>
        public virtual bool ReadyToUse
        {
            get
            {
                // A freeze overrides readiness even when the recast has already run out.
                if (RecastTurnIsFreezed) return false;
                return _nextAvailableTurn <= ModelRoot.Director.CurrentTurn;
            }
        }

        /// <summary>
        /// リキャストターンの変更を監視
        /// </summary>
        public IObservable<int> RecastTurnAsObservable
        {
            get { return _recastTurnObservable; }
        }

        /// <summary>
        /// リキャストターンの増減を停止
        /// </summary>
        public bool RecastTurnIsFreezed
        {
            get { return _recastTurnFreezedAt > NOT_FREEZED_TURN; }
            set
            {
                if (value)
                {
                    // Setting true while already frozen overwrites the freeze turn with the
                    // current turn.
                    _recastTurnFreezedAt = TurnSituation.Current.Turn;
                }
                else //Unfreeze >> 
                {
                    // Example: available at turn 10, frozen at 7 gives a remainder of 3.
                    // Unfreezing at turn 12 moves availability to 15.
                    int remainRecastTurn = UnityEngine.Mathf.Max(0, this._nextAvailableTurn - this._recastTurnFreezedAt);
                    if (RecastTurnIsFreezed) _nextAvailableTurn = TurnSituation.Current.Turn + remainRecastTurn;
                    _recastTurnFreezedAt = NOT_FREEZED_TURN;
                }
            }
        }
        public int RecastTurnNum
        {
            get
            {
                if (RecastTurnIsFreezed)
                {
                    // While frozen this returns the remainder as of the freeze turn. If that is 0
                    // or less, it falls through to the live count clamped at 0.
                    int preFreezedRemains = _nextAvailableTurn - _recastTurnFreezedAt;
                    if (preFreezedRemains > 0) return preFreezedRemains;
                }
                int remains = _nextAvailableTurn - ModelRoot.Director.CurrentTurn;
                return UnityEngine.Mathf.Max(0, remains);

            }
            set
            {
                if (RecastTurnIsFreezed) //停止してる時
                {
                    // Relative to the freeze turn, so the value reads back unchanged while frozen:
                    // frozen at 7, set 5, available at 12.
                    _nextAvailableTurn = _recastTurnFreezedAt + value;
                }
                else
                {
                    // Example: on turn 4, setting 3 makes the skill available on turn 7.
                    _nextAvailableTurn = value + ModelRoot.Director.CurrentTurn;
                }
            }
        }

        public SkillMasterID ID { get { return this.Skill.ID; } }

        public SkillSlotIndex SlotIndex
        {
            get { return _slotIndex; }
        }

        public ActiveSkill Clone()
        {
            // MemberwiseClone copies references, so the clone shares the skill master and the
            // Subject with the original.
            var clone = MemberwiseClone() as ActiveSkill;
            clone._nextAvailableTurn = _nextAvailableTurn;
            return clone;
        }

        public void DoCastTurn()
        {
            // The count is published after the update, so subscribers see the new value: cast on
            // turn 5 with RecastTurn 3 publishes 3.
            _nextAvailableTurn = ModelRoot.Director.CurrentTurn + Skill.RecastTurn;
            _recastTurnObservable.OnNext(RecastTurnNum);
        }
    }
}
