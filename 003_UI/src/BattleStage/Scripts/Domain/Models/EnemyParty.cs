/*
 * Party subtype for the enemy side that adds a single focus target chosen from its own members.
 * The FocusTarget setter checks membership and survival before storing a unit, and
 * ToggleFocusTarget switches focus on and off for the same unit. Dispose releases the inherited
 * PersistentStates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class EnemyParty : Party, IDisposable
    {
        /// <summary>
        /// Serialized, so the Unity inspector shows it; ExistFocusTarget reads it as well.
        /// </summary>
        [Header("フォーカス対象ユニット")]
        [SerializeField]
        private CharacterUnit _focusUnit;

        public EnemyParty(IEnumerable<CharacterUnit> membersInOrder, OracleAssist oracleAssist) : base(membersInOrder,
            oracleAssist)
        {
        }

        protected override bool IsEnemy => true;

        public CharacterUnit FocusTarget
        {
            get => _focusUnit;
            set
            {
                if (value == null)
                {
                    // 無効を指定してきたら許容する
                    _focusUnit = null;
                    return;
                }

                // このパーティーにいるユニットであることを検証
                if (this.IndexOfCharacterUnit(value) < 0)
                {
                    // A unit from another party is a caller error and throws, while null and dead
                    // units only clear the focus.
                    throw new InvalidOperationException($"フォカス対象{value.MasterData.Name}は、このパーティー{GetType().Name}に含まれていません");
                }

                // A dead unit is not stored: the focus is cleared and a warning is logged instead.
                if (!value.Exists)
                {
                    // 戦闘不能ユニットをターゲットすることはできない。
                    Debug.LogWarningFormat("フォーカス対象は戦闘不能です name={0}", value.MasterData.Name);
                    _focusUnit = null;
                    return;
                }

                Debug.LogFormat("フォーカス対象が変わりました name={0}", value.MasterData.Name);
                
                // 登録
                _focusUnit = value;
            }
        }
        
        /// <summary>
        /// A unit with the same UnitID as the current focus clears it; any other unit, or any unit
        /// when there is no focus, is passed to the setter. Example: with focus A, toggling A gives
        /// null and returns false; toggling B then returns true only if B is in this party and
        /// alive. When a focus is set, unit must not be null.
        /// </summary>
        public bool ToggleFocusTarget(CharacterUnit unit)
        {
            FocusTarget =
                (FocusTarget == null)
                || ((FocusTarget != null)
                    && (FocusTarget.UnitID != unit.UnitID))
                    ? unit
                    : null;
            return ExistFocusTarget;
        }

        /// <summary>
        /// Exists is checked again on each read, so a focused unit that has since died reports
        /// false while it is still stored.
        /// </summary>
        public bool ExistFocusTarget => _focusUnit != null && _focusUnit.Exists;

        public void Dispose()
        {
            PersistentStates.Dispose();
        }
    }
}
