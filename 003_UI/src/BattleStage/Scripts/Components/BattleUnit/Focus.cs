/*
 * Tracks which battle unit is focused in a UniRx ReactiveProperty. UpdateFocusUnit works as a
 * toggle, and ChangedFocucedUnit lets subscribers receive the current unit and then each new one,
 * with null meaning no focus.
 */
using BattleStage.Scripts.Controller;
using UniRx;

namespace BattleStage.Scripts.Components.BattleUnit
{
    public class Focus
    {
        private ReactiveProperty<global::BattleStage.Scripts.Controller.BattleUnit> _focusedUnit;

        public global::BattleStage.Scripts.Controller.BattleUnit FocusedUnit
        {
            get { return _focusedUnit.Value; }
        }

        public bool IsFocused
        {
            get { return FocusedUnit != null; }
        }

        public bool IsExistsFocusedUnit
        {
            get { return IsFocused && FocusedUnit.Exists; }
        }

        public Focus()
        {
            _focusedUnit = new ReactiveProperty<global::BattleStage.Scripts.Controller.BattleUnit>();
        }

        public void UpdateFocusUnit(global::BattleStage.Scripts.Controller.BattleUnit unit)
        {
            // Selecting the focused unit again clears focus, as does null: focusing A then A
            // leaves nothing focused, while A then B moves focus to B.
            if (unit == null || _focusedUnit.Value == unit)
            {
                _focusedUnit.Value = null;
            }
            else
            {
                _focusedUnit.Value = unit;    
            }
        }

        public IObservable<global::BattleStage.Scripts.Controller.BattleUnit> ChangedFocucedUnit()
        {
            return _focusedUnit;
        }
    }
}
